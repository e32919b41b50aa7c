using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmWydrukiZalecenia.
	/// </summary>
	public class AdmWydrukiZalecenia : System.Web.UI.Page
	{
		/// <summary>
		/// Placeholder page for printouts. It has no controls besides the form and no logic on
		/// load.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Intentionally empty, so the page only renders its markup.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
	}
}
