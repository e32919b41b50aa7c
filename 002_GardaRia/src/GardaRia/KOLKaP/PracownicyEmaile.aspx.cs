/*
 * Lists rows for a chosen date through the ObjectDataSource sdsListy, and copies column six of the
 * ticked rows to the browser clipboard. Page_Load stops when the session has no connection string,
 * and on the first request it fills the date box with today. sdsListy_Selecting turns that date
 * and the session's ID_KTH_ALT_FIRMY into an XML parameter string for the data source's select.
 * The refresh button runs that select again, and the copy button reads back the grid rows it
 * produced.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using System.Globalization;
using GardaRia.KOLKaP.Class;
using brineBex;
using SYNORIX.Klient.WebService;


namespace GardaRia.KOLKaP
{
    public partial class PracownicyEmaile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            if (!IsPostBack)
            {
                tbData.Text = DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
        }

        protected void sdsListy_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            string blpString;
            try
            {
                DateTime Data = DateTime.Now.Date;
                // Only a ten-character entry is parsed as yyyy-MM-dd, and any other length keeps
                // today. A ten-character text in another shape makes ParseExact throw, and the
                // catch below turns that into a cancelled select.
                if (tbData.Text.Trim().Length == 10)
                {
                    Data = DateTime.ParseExact(tbData.Text.Trim(),"yyyy-MM-dd",CultureInfo.InvariantCulture);
                }
                brineBex.PracownicyEmaileParametry blp = new brineBex.PracownicyEmaileParametry();
                blp.Data = Data;
                // A missing ID_KTH_ALT_FIRMY gives a null reference, and a value that is not a
                // GUID gives a FormatException; the catch handles both.
                blp.IdKthAltFirmy = new Guid(HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString());
                blpString = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PracownicyEmaileParametry), blp);
            }
            catch (Exception ex)
            {
                // On failure the select is cancelled, so brineBex is not called without its
                // parameters and the page shows the message.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                e.Cancel = true;
                return;
            }
            // ObjectDataSource matches input parameters to the select method's arguments by name,
            // so this key must equal that argument's name.
            e.InputParameters["blpString"] = blpString;
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Select raises sdsListy_Selecting again, so the data is reloaded using the current
            // text of the date box.
            sdsListy.Select();
        }

        protected void btnWybierz_Click(object sender, EventArgs e)
        {
            string adresy = "";
            foreach (GridViewRow row in gvListy.Rows)
            {
                // Every row must carry a CheckBox with ID chkboxid, because a row without one
                // makes this cast fail on the null from FindControl.
                bool isChecked = ((System.Web.UI.WebControls.CheckBox)(row.FindControl("chkboxid"))).Checked;
                // Cell six holds HTML-encoded text, so it is decoded before joining, and every
                // address ends with "; ". For example, two ticked rows give "a@x; b@y; ".
                if (isChecked) adresy += HttpUtility.HtmlDecode(row.Cells[6].Text) + "; ";
            }
            // the browser's clipboard is written by the page's script, not on the server
            ClientScript.RegisterStartupScript(GetType(), "kopiuj", "navigator.clipboard.writeText(" + HttpUtility.JavaScriptStringEncode(adresy, true) + ");", true);
        }
    }
}
