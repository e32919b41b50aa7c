/*
 * Builds a printable report for one overtime-pickup request. The page first checks that the
 * session holds a connection string, then takes the request row stored in the session under
 * NWOON_ROW. It runs the RAP_WNIOSEK_O_ODBIOR_NADGODZIN procedure for that request's ID, which
 * fills a header table and a list table in one dataset. It then binds that dataset to the report
 * and hands the report to the viewer `dv`.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOOdbiorNadgodzinWydruk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // There is nothing to query without a connection string, so the page writes the
            // no-session message and never reaches Inicjuj.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            Inicjuj();
        }//End Page_Load

        private void Inicjuj()
        {
            // The request to print arrives only through this session key; without it the error
            // label is set and no report is built.
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Brak NWOON_ROW.");
                return;
            }
            Class.Nadgodziny.WnioskiOOdbiorNadgodzinRow row = (Class.Nadgodziny.WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];
            string Komunikat = "";
            DsNadgodziny ds = new DsNadgodziny();
            SqlCommand comPomoc = new SqlCommand
            {
                CommandText = "dbo.RAP_WNIOSEK_O_ODBIOR_NADGODZIN",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = { new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16) }
            };
            comPomoc.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;

            DataMod.Data.Get2Table(comPomoc,
                ds.WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK, ds.WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST,
                ref Komunikat);
            // Komunikat starts empty, so any text left in it after the fill means the fetch
            // failed, and the page stops with that message written to the response.
            if (Komunikat != "")
            {
                Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + Komunikat));
                return;
            }

            GardaRia.KOLKaP.RptWniosekOOdbiorNadgodzin rpt = new GardaRia.KOLKaP.RptWniosekOOdbiorNadgodzin();
            
            rpt.DataSource = ds;
            // The report pages are built here, before the report is handed to the viewer.
            rpt.CreateDocument();
            dv.Report = rpt;            
        }//End Inicjuj
    }//End Class
}//End namespace
