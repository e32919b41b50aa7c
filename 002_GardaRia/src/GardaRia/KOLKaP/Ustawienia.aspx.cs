/*
 * Lets the user set how many rows grids show and keeps the value in the persistent cookie
 * "KOLKaPUstawienia" under GRID_PAGE_SIZE. The first load shows the stored value, or "10" when it
 * is missing or empty. The OK button rewrites the cookie and then writes Wspolne.defaultLanrizo
 * into the response.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	public class Ustawienia : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtIloscLinii;
		protected System.Web.UI.HtmlControls.HtmlForm frmLanriZoUstawienia;
		protected System.Web.UI.WebControls.TextBox tbIloscLinii;
		protected System.Web.UI.WebControls.Button btnOK;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (Request.Cookies["KOLKaPUstawienia"] != null && Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"] != null && Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"].ToString()!="")
				{
					tbIloscLinii.Text = Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"].ToString();
				}
				else
				{
					tbIloscLinii.Text = "10";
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

		protected void btnOK_Click(object sender, System.EventArgs e)
		{
			ZapiszUstawienia();
			Response.Write(Wspolne.defaultLanrizo);
		}

		/// <summary>
		/// Builds a new cookie that replaces the old one, so only GRID_PAGE_SIZE and a non-empty
		/// ZALOGOWANY value carry over. The text box is stored as typed, so "abc" is saved
		/// unchanged. Expires at DateTime.MaxValue makes the cookie persistent rather than
		/// per-session.
		/// </summary>
		private void ZapiszUstawienia()
		{
			HttpCookie cLanriZoUstawienia = new HttpCookie("KOLKaPUstawienia");
			cLanriZoUstawienia.Values.Add("GRID_PAGE_SIZE",tbIloscLinii.Text);

			if (Request.Cookies["KOLKaPUstawienia"] != null && Request.Cookies["KOLKaPUstawienia"].Values["ZALOGOWANY"] != null && Request.Cookies["KOLKaPUstawienia"].Values["ZALOGOWANY"].ToString()!="")
			{
				cLanriZoUstawienia.Values.Add("ZALOGOWANY",Request.Cookies["KOLKaPUstawienia"].Values["ZALOGOWANY"]);
			}

			cLanriZoUstawienia.Expires = DateTime.MaxValue;
			Response.AppendCookie(cLanriZoUstawienia);
		}
	}
}
