/*
 * Shows an RptUmowaZlecenieRejestrGodzin report in the dv viewer for the row in
 * Session["ZATRUDNIENIE_ROW"], passing row.NAZWISKO and row.IMIE joined by a space. Without that
 * row it writes Wspolne.noSession instead. This page makes no database query of its own.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GardaRia.KOLKaP.Class;
using DevExpress.XtraReports.Web;

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieUmowaZlecenieRejestrWydruk : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		protected void Page_Load(object sender, EventArgs e)
		{
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // get report
                RptUmowaZlecenieRejestrGodzin report = new RptUmowaZlecenieRejestrGodzin(row.NAZWISKO + " " + row.IMIE);
                dv.Report = report;
                dv.Report.CreateDocument();
            }
            else
                Response.Write(Wspolne.noSession);
		}
	}
}
