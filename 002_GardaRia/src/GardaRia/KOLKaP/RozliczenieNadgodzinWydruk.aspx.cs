/*
 * Shows a settlement report in a DevExpress document viewer, built from values another page left
 * in the session. On the first load it only stores a REFRESH marker in ViewState and registers a
 * startup script that calls DoClick. The report is built on a later load that carries that marker
 * back, and each such load runs Odswiez. Odswiez fills a stored-procedure command from the
 * session, works out the heading months, loads the rows through DataMod.Data.GetTable into a typed
 * dataset and binds them to the report.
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
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class RozliczenieNadgodzinWydruk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // ViewState is empty on the first GET, so this branch runs once per page instance, and
            // view state carries the marker into every later postback.
            if (ViewState["REFRESH"] == null)
            {
                ViewState["REFRESH"] = "TRUE";
                String cstext = @"<script language=JavaScript> DoClick() </script>";
                Type cstype = GetType();
                if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    ClientScript.RegisterStartupScript(cstype, "Startup", cstext);
            }
            else
            {
                Odswiez();
            }
        }
        private void Odswiez()
        {
            SqlCommand P_CMD = new SqlCommand();
            P_CMD.CommandType = CommandType.StoredProcedure;
            P_CMD.CommandText = "dbo.RAP_ROZLICZENIE_NADGODZIN";
            P_CMD.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            P_CMD.Parameters.Add("@P_ROK", SqlDbType.Int);
            P_CMD.Parameters.Add("@P_MIESIAC", SqlDbType.Int);
            P_CMD.Parameters.Add("@P_JEDNOSTKI", SqlDbType.Xml);
            P_CMD.Parameters.Add("@P_STANOWISKA", SqlDbType.Xml);
            P_CMD.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            P_CMD.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            // Every missing session key becomes DBNull, so the procedure always receives all six
            // parameters. After the filters page, units and positions are null in single-employee
            // mode, and the employee id is null in selection mode.
            if (Session["ID_FIRMY"] != null) { P_CMD.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"]; }
            else { P_CMD.Parameters["@P_ID_FIRMY"].Value = DBNull.Value; }
            if (Session["RAP_RN_ROK"] != null) { P_CMD.Parameters["@P_ROK"].Value = Session["RAP_RN_ROK"]; }
            else { P_CMD.Parameters["@P_ROK"].Value = DBNull.Value; }
            if (Session["RAP_RN_MIESIAC"] != null) { P_CMD.Parameters["@P_MIESIAC"].Value = Session["RAP_RN_MIESIAC"]; }
            else { P_CMD.Parameters["@P_MIESIAC"].Value = DBNull.Value; }
            if (Session["RAP_RN_JEDNOSTKI"] != null) { P_CMD.Parameters["@P_JEDNOSTKI"].Value = Session["RAP_RN_JEDNOSTKI"].ToString(); }
            else { P_CMD.Parameters["@P_JEDNOSTKI"].Value = DBNull.Value; }
            if (Session["RAP_RN_STANOWISKA"] != null) { P_CMD.Parameters["@P_STANOWISKA"].Value = Session["RAP_RN_STANOWISKA"].ToString(); }
            else { P_CMD.Parameters["@P_STANOWISKA"].Value = DBNull.Value; }
            if (Session["RAP_RN_ID_PRACOWNIKA"] != null) { P_CMD.Parameters["@P_ID_PRACOWNIKA"].Value = Session["RAP_RN_ID_PRACOWNIKA"]; }
            else { P_CMD.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value; }
            DateTime dataOd = DateTime.MinValue, dataDo;
            try
            {
                // A missing year or month converts to 0, which DateTime rejects, so an unset
                // session ends here with the message.
                dataOd = new DateTime(Convert.ToInt32(Session["RAP_RN_ROK"]), Convert.ToInt32(Session["RAP_RN_MIESIAC"]), 1);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas budowania daty: " + ex.ToString());
                return;
            }
            // For month M, dataDo is the last day of M and dataOd moves back to the last day of
            // the month before. Month 3 gives the end of February and 31 March, and January gives
            // dataOd in December of the previous year.
            dataDo = dataOd.AddMonths(1).AddDays(-1);
            dataOd = dataOd.AddDays(-1);
            DsRozliczenieNadgodzin DATASET = new DsRozliczenieNadgodzin();
            string blad = "";
            // Any non-empty blad after the call is treated as an error.
            DataMod.Data.GetTable(P_CMD, DATASET.RAP_ROZLICZENIE_NADGODZIN, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania danych: " + blad);
                return;
            }
            RptRozliczenieNadgodzin r = new RptRozliczenieNadgodzin();
            // The headings print the year and a two-digit month, so month 3 appears as "03".
            r.NaglowekNadgodziny1 = "Liczba nadgodzin na koniec: " + dataOd.Year.ToString() + "." + dataOd.Month.ToString("00");
            r.NaglowekNadgodziny2 = "Liczba nadgodzin na koniec: " + dataDo.Year.ToString() + "." + dataDo.Month.ToString("00");
            r.DataSource = DATASET;
            dv.Report = r;
            // The report has already been given the viewer and the filled dataset, so the document
            // is built from this request's rows.
            r.CreateDocument();
        }
    }
}
