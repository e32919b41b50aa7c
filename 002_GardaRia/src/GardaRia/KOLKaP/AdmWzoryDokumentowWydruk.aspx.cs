/*
 * Prints a stored document template with its placeholder symbols replaced by real data. Inicjuj
 * requires ID_WZORU and reads the optional ID_UMOWY and ID_WNIOSKU from the request and ID_FIRMY
 * from session. It then fills three tables: the template sections, the configuration that pairs
 * each SYMBOL with a column name in POLE, and one data table. The data table is RAP_DOKUMENT_UMOWA
 * when ID_UMOWY is present and RAP_DOKMENT_WWW otherwise. UsunZnaczniki rewrites each section's
 * TRESC in place from the first row of that data table. Only then is the report built from the
 * dataset, and any load error writes a message and stops before that point.
 */
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalleLio.KOLKaP.Slowniki.Forms;

namespace GardaRia.KOLKaP
{
    public class AdmWzoryDokumentowWydruk : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdRapWzorDokumentu;
        protected DsWzoryDokumentow dsWzoryDokumentow;
        protected System.Data.SqlClient.SqlCommand cmdRapDokumentWWW;
        protected System.Data.SqlClient.SqlCommand cmdRapDokumentUmowa;
        protected System.Data.SqlClient.SqlCommand cmdSwzorowDokumentowKinfigList;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            Inicjuj();
        }

        private void Inicjuj()
        {

            // A missing or empty template id stops the page before any database call.
            if (Request["ID_WZORU"] == null || Request["ID_WZORU"].ToString() == "")
            {
                Response.Write(KOLKaP.Class.Wspolne.FormatError("Nie przekazano ID_WZORU"));
                return;
            }

            String strErrorText = "";

            // The Guid constructor throws FormatException when the text is not a GUID.
            this.cmdRapWzorDokumentu.Parameters["@P_ID_WZORU"].Value = new System.Guid(Request.Params["ID_WZORU"].ToString());

            // An unboxing cast, so session must hold ID_FIRMY as a Guid.
            cmdRapDokumentWWW.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

            this.cmdSwzorowDokumentowKinfigList.Parameters["@P_ID_WZORU"].Value = new System.Guid(Request.Params["ID_WZORU"].ToString());
            // An id that is only whitespace counts as absent and is sent as SQL NULL.
            if (Request.Params["ID_UMOWY"] != null && !string.IsNullOrWhiteSpace(Request["ID_UMOWY"].ToString()))
            {
                this.cmdRapDokumentUmowa.Parameters["@P_ID_UMOWY"].Value = new System.Guid(Request.Params["ID_UMOWY"].ToString());
            }
            else
            {
                this.cmdRapDokumentUmowa.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
            }
            if (Request.Params["ID_WNIOSKU"] != null && !string.IsNullOrWhiteSpace(Request["ID_WNIOSKU"].ToString()))
            {
                this.cmdRapDokumentUmowa.Parameters["@P_ID_WNIOSKU"].Value = new System.Guid(Request.Params["ID_WNIOSKU"].ToString());
            }
            else
            {
                this.cmdRapDokumentUmowa.Parameters["@P_ID_WNIOSKU"].Value = System.DBNull.Value;
            }

           
            // The tables are emptied so each holds only the rows loaded for this request.
            this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
            this.dsWzoryDokumentow.RAP_DOKMENT_WWW.Rows.Clear();
            this.dsWzoryDokumentow.RAP_DOKUMENT_UMOWA.Rows.Clear();
            this.dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();

            cmdRapWzorDokumentu.Connection = conn;
            cmdRapDokumentWWW.Connection = conn;


            strErrorText = "";
            //pobieram dane ho wydruku
            DataMod.Data.GetTable(this.cmdRapWzorDokumentu, this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE, ref strErrorText);

            // GetTable reports failure through strErrorText, and any non-empty text stops the page
            // with a message.
            if (strErrorText != "")
            {
                Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strErrorText));
                return;
            }
            // This test must match the ones for the parameters and in UsunZnaczniki; otherwise the
            // placeholders are read from the table that was not filled.
            if (Request.Params["ID_UMOWY"] != null && !string.IsNullOrWhiteSpace(Request["ID_UMOWY"].ToString()))
            {
                    DataMod.Data.GetTable(this.cmdRapDokumentUmowa, this.dsWzoryDokumentow.RAP_DOKUMENT_UMOWA, ref strErrorText);
                    if (strErrorText != "")
                    {
                        Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + strErrorText));
                        return;
                    }
            }
            else
            {
                    // Without a contract, company data is used and ID_WNIOSKU plays no part.
                    DataMod.Data.GetTable(this.cmdRapDokumentWWW, this.dsWzoryDokumentow.RAP_DOKMENT_WWW, ref strErrorText);
                    if (strErrorText != "")
                    {
                        Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + strErrorText));
                        return;
                    }
             }
           

            // The configuration rows supply the SYMBOL to replace and the POLE column to take the
            // value from.
            DataMod.Data.GetTable(this.cmdSwzorowDokumentowKinfigList, this.dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST, ref strErrorText);
            if (strErrorText != "")
            {
                Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strErrorText));
                return;
            }

            // This must run after all three loads and before the report is created, because the
            // report reads the rewritten TRESC.
            UsunZnaczniki(); // zastepuje pola danymi

            // tworze raport
            RptWzorDokumentu rpt = new RptWzorDokumentu();
            rpt.DataSource = dsWzoryDokumentow;

            dv.Report = rpt;
            dv.Report.CreateDocument();
        }
        /// <summary>
        /// For every section row it visits every configuration row and, when the data table has a
        /// column named by POLE, replaces each occurrence of SYMBOL in TRESC with that column's
        /// value from row 0. A POLE that is not a column leaves its symbol in the text.
        /// </summary>
        private void UsunZnaczniki()
        {
            //zastepuje de znacznikami rzeczywiste dane
            //zastępuję pola pobrane z procedury RAP_DOKUMENT_WWW wartościami

            System.Data.DataTable DT = this.dsWzoryDokumentow.RAP_DOKMENT_WWW;

            // The same contract test as in Inicjuj picks the table that was actually loaded.
            if (Request.Params["ID_UMOWY"] != null && !string.IsNullOrWhiteSpace(Request["ID_UMOWY"].ToString()))
            {
                DT = this.dsWzoryDokumentow.RAP_DOKUMENT_UMOWA;
            }


            for (int ii = 0; ii < this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Count; ii++)
            {
                foreach (System.Data.DataRow R1 in this.dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows)
                {
                    if (DT.Columns[R1["POLE"].ToString()] != null)
                    {
                        // The type is compared by its full name string; dates are written as
                        // year-month-day with dashes.
                        if (DT.Columns[R1["POLE"].ToString()].DataType.ToString() == "System.DateTime")
                        {
                            string dat = String.Format("{0:yyyy-MM-dd}", DT.Rows[0][R1["POLE"].ToString()]);
                            this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"] = this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"].ToString().Replace(R1["SYMBOL"].ToString(), dat);
                        }
                        else if(DT.Columns[R1["POLE"].ToString()].DataType == typeof(decimal))
                        {
                            // Decimals get two places using the current thread culture, so 1234.5
                            // becomes "1234.50", or "1234,50" under a culture with a decimal
                            // comma.
                            string kwota = String.Format("{0:0.00}", DT.Rows[0][R1["POLE"].ToString()]);
                            this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"] = this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"].ToString().Replace(R1["SYMBOL"].ToString(), kwota);
                        }
                        else
                        {
                            // Other types use ToString, so a DBNull value becomes an empty string.
                            this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"] = this.dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[ii]["TRESC"].ToString().Replace(R1["SYMBOL"].ToString(), DT.Rows[0][R1["POLE"].ToString()].ToString());
                        }
                    }

                }
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent creates the commands and the dataset before base.OnInit, so
            // Page_Load can use them.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRapWzorDokumentu = new System.Data.SqlClient.SqlCommand();
            this.dsWzoryDokumentow = new DsWzoryDokumentow();
            this.cmdRapDokumentWWW = new System.Data.SqlClient.SqlCommand();
            this.cmdRapDokumentUmowa = new System.Data.SqlClient.SqlCommand();
            this.cmdSwzorowDokumentowKinfigList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzoryDokumentow)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC01;packet size=4096;user id=jkowalski;data source=\"dbhost.example\\s" +
    "ql2k5\";persist security info=False;initial catalog=KP_EXPO_TEST";
            // 
            // cmdRapWzorDokumentu
            // 
            this.cmdRapWzorDokumentu.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
            this.cmdRapWzorDokumentu.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapWzorDokumentu.Connection = this.conn;
            this.cmdRapWzorDokumentu.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapWzorDokumentu.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsWzoryDokumentow
            // 
            this.dsWzoryDokumentow.DataSetName = "DsWzoryDokumentow";
            this.dsWzoryDokumentow.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdRapDokumentWWW
            // 
            this.cmdRapDokumentWWW.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
            this.cmdRapDokumentWWW.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapDokumentWWW.Connection = this.conn;
            this.cmdRapDokumentWWW.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapDokumentWWW.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdRapDokumentUmowa
            // 
            this.cmdRapDokumentUmowa.CommandText = "dbo.[RAP_DOKUMENT_UMOWA]";
            this.cmdRapDokumentUmowa.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapDokumentUmowa.Connection = this.conn;
            this.cmdRapDokumentUmowa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapDokumentUmowa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRapDokumentUmowa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdSwzorowDokumentowKinfigList
            // 
            this.cmdSwzorowDokumentowKinfigList.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
            this.cmdSwzorowDokumentowKinfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSwzorowDokumentowKinfigList.Connection = this.conn;
            this.cmdSwzorowDokumentowKinfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSwzorowDokumentowKinfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSwzorowDokumentowKinfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsWzoryDokumentow)).EndInit();

        }
        #endregion
    }
}
