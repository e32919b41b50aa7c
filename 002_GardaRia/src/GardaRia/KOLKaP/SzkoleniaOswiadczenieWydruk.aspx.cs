/*
 * Shows a training statement in a DevExpress document viewer. It reads the SzkoleniaRow placed in
 * session by the training list, runs RAP_SZKOLENIE_OSWIADCZENIE for that training into a typed
 * table, and binds either the BHP or the regular statement report depending on the row's BHP flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.UI;
using System.Data;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public class SzkoleniaOswiadczenieWydruk : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;


        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }


            // Without SZKOLENIA_ROW the viewer gets no report and no message.
            if (Session["SZKOLENIA_ROW"] != null)
            {
                Inicjuj();
            }
        }

        private void Inicjuj()
        {
            if (Session["SZKOLENIA_ROW"] == null)
            {
                Response.Write(Class.Wspolne.FormatJQueryError("Brak SZKOLENIA_ROW "));
                return;
            }

            Class.Szkolenia.SzkoleniaRow row = (Class.Szkolenia.SzkoleniaRow)Session["SZKOLENIA_ROW"];

            SqlCommand cmdWydruk = new SqlCommand();
            cmdWydruk.CommandText = "dbo.[RAP_SZKOLENIE_OSWIADCZENIE]";
            cmdWydruk.CommandType = System.Data.CommandType.StoredProcedure;
            // A fresh connection is built from the session string for this single read.
            cmdWydruk.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdWydruk.Parameters.Add(new SqlParameter("@P_ID_SZKOLENIA", SqlDbType.UniqueIdentifier, 16));
            cmdWydruk.Parameters["@P_ID_SZKOLENIA"].Value = row.ID_SZKOLENIA;

            string strEr = "";
            GalleLio.KOLKaP.Kadry.Forms.DsSzkolenia ds = new GalleLio.KOLKaP.Kadry.Forms.DsSzkolenia();
            // Errors come back in strEr, and a non-empty value is written to the response without
            // binding any report.
            DataMod.Data.GetTable(cmdWydruk, ds.RAP_SZKOLENIE_OSWIADCZENIE, ref strEr);
            if (strEr != "")
            {
                Response.Write(Class.Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + strEr));
                return;
            }

            // Only the exact value T selects the BHP report. Both reports bind to the same table.
            if (row.BHP == "T") //szkolinia BHP
            {
                RptSzkolenieBhpOswiadczenie rpt = new RptSzkolenieBhpOswiadczenie();
                rpt.DataSource = ds.RAP_SZKOLENIE_OSWIADCZENIE;
                dv.Report = rpt;
            }
            else
            {
                RptSzkolenieOswiadczenie rpt = new RptSzkolenieOswiadczenie();
                rpt.DataSource = ds.RAP_SZKOLENIE_OSWIADCZENIE;
                dv.Report = rpt;
            }

            // The document is generated once, after whichever report was assigned to the viewer.
            dv.Report.CreateDocument();
        }
    }
}
