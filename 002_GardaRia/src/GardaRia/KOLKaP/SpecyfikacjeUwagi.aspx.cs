using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Page that shows a specification remark in a text box; it has no load logic, so the markup
    /// and designer fields carry its content.
    /// </summary>
    public class SpecyfikacjeUwagi : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmKOLKaPSpecyfikacjeUwagi;
        protected System.Web.UI.WebControls.Label lbTitle;
        protected System.Web.UI.WebControls.TextBox tbUwagi;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    

        }
        #endregion

        private void lbPowrot_Click(object sender, System.EventArgs e)
        {
            // Closes the browser window by writing a script into the response, since the page is
            // opened as a separate window.
            Response.Write("<script language='javascript'>window.close();</script>");
        }
    }
}
