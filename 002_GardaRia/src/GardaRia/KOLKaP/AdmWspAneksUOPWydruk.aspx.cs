/*
 * Shows a printable annex report for the contract held in the session's WSP_ROW and then records
 * that the annex was printed. Page_Load takes the connection string from the session and then
 * calls Inicjuj and Wydrukowana in that order. Inicjuj fills the report dataset through RAP_ANGAZ
 * and calls UMOWY_ZMIANY to learn which contract terms changed. It folds those answers into a
 * bitmask for the report and hands the report to the viewer. Wydrukowana runs even when Inicjuj
 * wrote an error. If WSP_ROW has no print date, it marks the change as WYDRUKOWANA and stamps that
 * date on the session row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;


namespace GardaRia.KOLKaP
{
    public class AdmWspAneksUOPWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by Inicjuj; its RAP_ANGAZ and RAP_ANGAZ_POCHODNE tables become the report's data
        /// source.
        /// </summary>
        protected DsRapZmianaWarunkow dsRapZmianaWarunkow;
        protected SqlConnection conn;
        protected SqlCommand cmdRapAngaz;
        protected SqlCommand cmdUmowyZmiany;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        /// <summary>
        /// Inicjuj later sets parameter values by name, so the parameter names here must match.
        /// OnInit runs this before Page_Load, so conn exists when Page_Load replaces its connection
        /// string.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsRapZmianaWarunkow = new GardaRia.KOLKaP.DsRapZmianaWarunkow();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRapAngaz = new System.Data.SqlClient.SqlCommand();
            this.cmdUmowyZmiany = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapZmianaWarunkow)).BeginInit();
            // 
            // dsRapZmianaWarunkow
            // 
            this.dsRapZmianaWarunkow.DataSetName = "DsRapZmianaWarunkow";
            this.dsRapZmianaWarunkow.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=\"dbserver.example\\" +
    "sql2k5\";persist security info=True;initial catalog=kolkap_2;password=";
            // 
            // cmdRapAngaz
            // 
            this.cmdRapAngaz.CommandText = "dbo.[RAP_ANGAZ]";
            this.cmdRapAngaz.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapAngaz.Connection = this.conn;
            this.cmdRapAngaz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapAngaz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdUmowyZmiany
            // 
            this.cmdUmowyZmiany.CommandText = "dbo.[UMOWY_ZMIANY]";
            this.cmdUmowyZmiany.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowyZmiany.Connection = this.conn;
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_POPRZEDNIEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PLACA", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STANOWISKO", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ETAT", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIEJSCE_WYKONYWANIA", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POCHODNE_PLACY", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZmiany.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OKRES", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            ((System.ComponentModel.ISupportInitialize)(this.dsRapZmianaWarunkow)).EndInit();

        }


    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Without a session connection string the page writes the no-session message and returns
        // before any query or print marking.
        if (Session["CONNECTION_STRING"] != null)
        {
            conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
        }
        else
        {
            Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
            return;
        }

        Inicjuj();
        Wydrukowana();
    }
    private void Inicjuj()
    {
        if (Session["WSP_ROW"] != null)
        {
            GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow wsp = new GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow();
            wsp = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

            string error = "";
            // The value goes through its text form into a Guid, which throws if ID_UMOWY_NEW does
            // not print as a GUID.
            cmdRapAngaz.Parameters["@P_ID_UMOWY"].Value = new System.Guid(wsp.ID_UMOWY_NEW.ToString());
            dsRapZmianaWarunkow.RAP_ANGAZ.Rows.Clear();

            cmdRapAngaz.Connection = conn;
            error = "";
            // One call fills both tables; failures come back in error, not as exceptions.
            GardaRia.DataMod.Data.Get2Table(cmdRapAngaz, dsRapZmianaWarunkow.RAP_ANGAZ, dsRapZmianaWarunkow.RAP_ANGAZ_POCHODNE, ref error);
            if (error != "")
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                return;
            }

            cmdUmowyZmiany.Parameters["@P_ID_UMOWY_POPRZEDNIEJ"].Value = wsp.ID_UMOWY;
            cmdUmowyZmiany.Parameters["@P_ID_UMOWY"].Value = wsp.ID_UMOWY_NEW;
            // Compares the previous contract (ID_UMOWY) with the new one; the answers arrive in
            // six one-character output parameters.
            GardaRia.DataMod.Data.WykonajCommand(cmdUmowyZmiany, ref error);
            if (error != "")
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                return;
            }

            // A flag counts as changed only when it equals "T"; anything else, including an empty
            // value, counts as unchanged.
            string placa = cmdUmowyZmiany.Parameters["@P_PLACA"].Value.ToString();
            string etat = cmdUmowyZmiany.Parameters["@P_ETAT"].Value.ToString();
            string stanowisko = cmdUmowyZmiany.Parameters["@P_STANOWISKO"].Value.ToString();
            string miejsce = cmdUmowyZmiany.Parameters["@P_MIEJSCE_WYKONYWANIA"].Value.ToString();
            string pochodne = cmdUmowyZmiany.Parameters["@P_POCHODNE_PLACY"].Value.ToString();
            string okres = cmdUmowyZmiany.Parameters["@P_OKRES"].Value.ToString();

            // Each changed term adds its own bit: pay 1, position 2, etat 4, place 8, period 16,
            // derived pay 32. Pay and position changed gives 1+2=3; only the period gives 16.
            int rodzajAneksu = 0;

            if (stanowisko == "T") rodzajAneksu = rodzajAneksu + 2;
            if (placa == "T") rodzajAneksu = rodzajAneksu + 1;
            if (etat == "T") rodzajAneksu = rodzajAneksu + 4;
            if (miejsce == "T") rodzajAneksu = rodzajAneksu + 8;
            if (pochodne == "T") rodzajAneksu = rodzajAneksu + 32;
            if (okres == "T") rodzajAneksu = rodzajAneksu + 16;


            rptZmianaWarunkow report = new rptZmianaWarunkow(rodzajAneksu);

            report.DataSource = dsRapZmianaWarunkow;
            dv.Report = report;
            // The document is built only after the data source is set.
            dv.Report.CreateDocument();
        }
    }

    private bool Wydrukowana()
    {
        if (Session["WSP_ROW"] == null) return false;

        GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow wsp = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
        // MinValue marks an annex not yet printed. Otherwise nothing is sent and the method
        // returns true.
        if (wsp.DATA_WYDRUKOWANIA == DateTime.MinValue) // wydrukowanie
        {
            SqlCommand edycja = new SqlCommand()
            {
                CommandText = "dbo.[AK_ZMIANA_WARUNKOW_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = conn,
                Parameters = {
                                        new SqlParameter("@P_ID_ZMIANY",SqlDbType.UniqueIdentifier, 16),
                                        new SqlParameter("@P_ID_FIRMY",SqlDbType.UniqueIdentifier, 16),
                                        new SqlParameter("@P_OPERACJA",SqlDbType.VarChar,12)
                                    }
            };

            edycja.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            // The cast throws if ID_FIRMY is missing from the session or is not a Guid.
            edycja.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            edycja.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
            string error = "";
            // On failure the date stays MinValue, so the next load of the page tries the update
            // again.
            if (Data.WykonajCommand(edycja, ref error) == false) { return false; }

            // This changes the object kept in the session, so later loads skip the procedure.
            wsp.DATA_WYDRUKOWANIA = DateTime.Now;
        }

        return true;
    }


    protected override void OnInit(EventArgs e)
    {
        //
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        //
        InitializeComponent();
        base.OnInit(e);
    }
    }
}
