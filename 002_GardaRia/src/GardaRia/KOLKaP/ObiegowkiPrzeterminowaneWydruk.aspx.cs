/*
 * On page load, checks the session for a connection string and for report parameters, then runs a
 * stored procedure that fills two tables of a typed dataset. For each row of the main table, the
 * matching rows of the second table are merged into one multi-line text written to that row's
 * PRZELOZENI column. The dataset then becomes the report's data source and the report is shown in
 * the viewer. A missing session key or a data error is shown in lblError instead, and no report is
 * built.
 */
using System;
using System.Web.UI;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public class ObiegowkiPrzeterminowaneWydruk : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected ASPxDocumentViewer dv;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing can be queried, so the page writes a message and
            // stops before Odswiez runs.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            Odswiez();
        }
        void Odswiez()
        {
            // Parameters are expected in the session before this page loads; if they are missing,
            // the error label is filled and the viewer stays empty.
            if (Session["OBIEGOWKI_PRZET"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak zmiennej sesji OBIEGOWKI_PRZET");
                return;
            }
            brineBex.ObiegowkiPrzeterminowaneParametry param=(brineBex.ObiegowkiPrzeterminowaneParametry)Session["OBIEGOWKI_PRZET"];
            SqlCommand cmd = new SqlCommand
            {
                CommandText = "dbo.RAP_OBIEGOWKI_NIE_ZATWIERDZONE",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = 
                    { 
                      { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                      { "@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier },
                      { "@P_DATA_OD", System.Data.SqlDbType.DateTime },
                      { "@P_DATA_DO", System.Data.SqlDbType.DateTime },
                      { "@P_PRZETERMINOWANE", System.Data.SqlDbType.Char, 1 }
                }
            };
            // This requires ID_FIRMY in the session holding a Guid, because the value is unboxed
            // directly with no null check.
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmd.Parameters["@P_ID_MPZ"].Value = param.idMpz;
            cmd.Parameters["@P_DATA_OD"].Value = param.dataOd;
            cmd.Parameters["@P_DATA_DO"].Value = param.dataDo;
            cmd.Parameters["@P_PRZETERMINOWANE"].Value = param.przeterminowane;
            DsObiegowki ds = new DsObiegowki();
            string error = "";
            // The error text is passed by ref and checked afterwards; any non-empty text means
            // failure and stops the report.
            DataMod.Data.Get2Table(cmd, ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE, ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI,ref error);
            if (error != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Bład podczas pobierania danych do raportu: " + error);
                return;
            }
            else
            {
                string przelozeni;
                for (int i = 0; i < ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows.Count; i++)
                {
                    przelozeni="";
                    // The filter expression quotes the row's ID_OBIEGOWKI value, so every
                    // second-table row carrying that same id is collected.
                    var rowsPrzelozeni = ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.Select("ID_OBIEGOWKI='" + ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows[i]["ID_OBIEGOWKI"].ToString()+ "'");
                    if (rowsPrzelozeni != null && rowsPrzelozeni.Length > 0)
                    {
                        for (int j = 0; j < rowsPrzelozeni.Length; j++)
                        {
                            // A line break goes only between names, so rows "A B" and "C D" give
                            // "A B\r\nC D" with no leading or trailing break.
                            if (!string.IsNullOrEmpty(przelozeni))
                            {
                                przelozeni += "\r\n";
                            }
                            przelozeni += rowsPrzelozeni[j]["NAZWISKO"].ToString() + " " +rowsPrzelozeni[j]["IMIE"].ToString();
                        }
                    }
                    // Rows with no matching rows get an empty string rather than a null.
                    ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows[i]["PRZELOZENI"] = przelozeni;
                }

                RptObiegowkiPrzeterminowane rpt = new RptObiegowkiPrzeterminowane();
                rpt.DataSource = ds;
                dv.Report = rpt;
                // The report must have its data source and be assigned to the viewer before
                // CreateDocument builds its pages.
                dv.Report.CreateDocument();
            }
        }

    }
}
