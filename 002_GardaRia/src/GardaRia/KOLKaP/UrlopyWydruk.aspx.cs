/*
 * Builds a leave-usage report page for one year. OnInit first creates the dataset, connection and
 * stored-procedure command. Page_Load then swaps in the session connection string and calls
 * Inicjuj. Inicjuj checks ten request fields, fills the command from the request and session, and
 * loads rows into dsUrlopy.URLOPY_LIST. It then sets the display flags on RptWykorzystanieUrlopow
 * and hands the report to the viewer. Any missing input or data error writes a message to the
 * response and ends processing.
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
using GardaRia.KOLKaP.Class;
using DevExpress.XtraPrinting;
using GardaRia.DataMod;





namespace GardaRia.KOLKaP
{
    public class UrlopyWydruk : System.Web.UI.Page
    {
        protected DsUrlopy dsUrlopy;
        /// <summary>
        /// Created with a default connection string in InitializeComponent, which Page_Load
        /// replaces from session before any query runs.
        /// </summary>
        protected SqlConnection conn;
        /// <summary>
        /// Its parameters are declared once in InitializeComponent, and their values are set on
        /// each request in Inicjuj.
        /// </summary>
        protected SqlCommand cmdRapWykorzystanieUrlopow;
        protected HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // With no session connection string, Inicjuj is never called, so no query runs and the
            // viewer gets no report.
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            Inicjuj();
		}

        private void Inicjuj()
        {
            // Each field is checked only for being present and non-empty. Later, Convert.ToBoolean
            // accepts only "True" or "False" in any letter case and throws FormatException on
            // other text.
            if (Request["tbRok"] == null || Request["tbRok"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano Roku"));
                return;
            }

            if (Request["ceWyswietlGodziny"] == null || Request["ceWyswietlGodziny"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać godziny."));
                return;
            }

            if (Request["ceBiezacy"] == null || Request["ceBiezacy"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać bieżący urlop."));
                return;
            }

            if (Request["ceZalegly"] == null || Request["ceZalegly"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać zaległy urlop."));
                return;
            }

            if (Request["ceWykorzystany"] == null || Request["ceWykorzystany"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać wykorzystany urlop."));
                return;
            }

            if (Request["ceEkwiwalent"] == null || Request["ceEkwiwalent"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać ekwiwalent urlopu."));
                return;
            }

            if (Request["cePozostaly"] == null || Request["cePozostaly"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać pozostały urlop."));
                return;
            }

            if (Request["ceAktualniPracownicy"] == null || Request["ceAktualniPracownicy"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać tylko pracowników z aktualna umową."));
                return;
            }

            if (Request["ceZdrowotny"] == null || Request["ceZdrowotny"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać urlop zdrowotny."));
                return;
            }

            if (Request["ceOpiekaNadDzieckiem"] == null || Request["ceOpiekaNadDzieckiem"].ToString() == "")
            {
                Response.Write(Wspolne.FormatError("Nie przekazano czy wyświetlać urlop opiekuńczy."));
                return;
            }


            // The session DataSet carries the filter parameters. Without it, nothing is queried
            // and only the error text is written.
            if (Session["SQLParams_URLOPY"] != null)
            {
                string strError = "";

                // Unboxing a missing ID_FIRMY to Guid throws instead of writing an error message.
                cmdRapWykorzystanieUrlopow.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                // The same year goes to both bounds, so a tbRok of N queries the range N to N. A
                // non-numeric tbRok throws FormatException.
                cmdRapWykorzystanieUrlopow.Parameters["@P_ROK_OD"].Value = Convert.ToDecimal(Request["tbRok"].ToString());
                cmdRapWykorzystanieUrlopow.Parameters["@P_ROK_DO"].Value = Convert.ToDecimal(Request["tbRok"].ToString()); 
                
                
                cmdRapWykorzystanieUrlopow.Parameters["@P_PARAMETRY_XML"].Value = (Session["SQLParams_URLOPY"] as DataSet).GetXml();
                // DBNull.Value is used because a C# null Value would leave the parameter unsent
                // rather than sending SQL NULL.
                cmdRapWykorzystanieUrlopow.Parameters["@P_ID_PRACOWNIKA"].Value = System.DBNull.Value;

                // The flag becomes a single "T" or "N" character to fit the VarChar(1) parameter.
                if (Convert.ToBoolean(Request["ceAktualniPracownicy"].ToString()))
                {
                    cmdRapWykorzystanieUrlopow.Parameters["@P_AKTUALNE"].Value = "T";
                }
                else
                {
                    cmdRapWykorzystanieUrlopow.Parameters["@P_AKTUALNE"].Value = "N";
                }

                // Fixed at "N" on this page, in line with UrlopyNierozliczoneVisible being set to
                // false below.
                cmdRapWykorzystanieUrlopow.Parameters["@P_NIE_ROZLICZONE"].Value = "N";

                // GetTable reports failure through strError rather than by throwing, so the check
                // right after it decides whether a report is built.
                DataMod.Data.GetTable(this.cmdRapWykorzystanieUrlopow, this.dsUrlopy.URLOPY_LIST, ref strError);

                if (strError != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + strError));
                    return;
                }

                RptWykorzystanieUrlopow r = new RptWykorzystanieUrlopow();
                // Each flag comes from the same request field whose presence was checked above.
                r.PokazGodziny = Convert.ToBoolean(Request["ceWyswietlGodziny"].ToString());
                r.PokazPozostaly = Convert.ToBoolean(Request["cePozostaly"].ToString());
                r.PokazWykorzystany = Convert.ToBoolean(Request["ceWykorzystany"].ToString());
                r.PokazEkwiwalent = Convert.ToBoolean(Request["ceEkwiwalent"].ToString());
                r.PokazBiezacy = Convert.ToBoolean(Request["ceBiezacy"].ToString());
                r.PokazZalegly = Convert.ToBoolean(Request["ceZalegly"].ToString());
                r.PokazZdrowotny = Convert.ToBoolean(Request["ceZdrowotny"].ToString());
                r.PokazOpiekaDziecko = Convert.ToBoolean(Request["ceOpiekaNadDzieckiem"].ToString());

                r.Rok = Request["tbRok"].ToString();

                r.UrlopyNierozliczoneVisible = false;

                // When the session has no company name, Firma is left at whatever default the
                // report has.
                if (Session["NAZWA_FIRMY"] != null)
                {
                    r.Firma = Session["NAZWA_FIRMY"].ToString();
                }


                r.DataSource = dsUrlopy;



                // Called after all flags, Rok and DataSource are set, and before the report is
                // given to the viewer.
                r.PrzygotujDokument();
                dv.Report = r;

                return;
            }
            else
            {
                Response.Write(Wspolne.FormatError("Brak parametrów."));
            }


		}

        /// <summary>
        /// InitializeComponent runs before base.OnInit so that the dataset, connection and command
        /// exist before Page_Load uses them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dsUrlopy = new DsUrlopy();
            this.conn = new SqlConnection();
            this.cmdRapWykorzystanieUrlopow = new SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).BeginInit();

            this.dsUrlopy.DataSetName = "DsUrlopy";
            this.dsUrlopy.Locale = new System.Globalization.CultureInfo("en-US");

            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=dbuser;data source=sqlserver.example;persist security info=True;initial catalog=LanriZo_TEST;password=";

            this.cmdRapWykorzystanieUrlopow.CommandText = "dbo.[RAP_WYKORZYSTANIE_URLOPOW]";
            this.cmdRapWykorzystanieUrlopow.CommandTimeout = 900;
            this.cmdRapWykorzystanieUrlopow.CommandType = CommandType.StoredProcedure;
            this.cmdRapWykorzystanieUrlopow.Connection = this.conn;
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_ROK_OD", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_ROK_DO", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_PARAMETRY_XML", SqlDbType.Text));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
            this.cmdRapWykorzystanieUrlopow.Parameters.Add(new SqlParameter("@P_NIE_ROZLICZONE", SqlDbType.VarChar, 1));

            ((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).EndInit();
        }
    }
}
