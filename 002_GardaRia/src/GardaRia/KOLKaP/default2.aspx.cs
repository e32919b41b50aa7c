/*
 * Handles a navigation request named by the Operation parameter: it clears the company and
 * cost-centre session entries, sends the user to settings, or logs out and redirects to the login
 * page.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;

	/// <summary>
	///		Summary description for Default2.
	/// </summary>
	public class Default2 : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Pobranie wartoœci parametru
			string strOperation = Request["Operation"];

			// An absent parameter gives null, which passes this test but matches no case, so
			// missing or unknown operations do nothing.
			if (strOperation != "")
			{
				switch (strOperation)
				{
					case "WyborFirmy":
						// Czyszczenie Sesji
						Session["ID_MPZ"] = null;
						Session["NAZWA_MPZ"] = null;
						Session["ID_FIRMY"] = null;
						Session["NAZWA_FIRMY"] = null;

						break;

					case "Ustawienia":
						Response.Redirect("Ustawienia.aspx", true);
						break;

					// Wyjœcie z aplikacji
					case "Logout":

						// Redirect with true ends the response, so the break after it is never
						// reached.
						Response.Cookies.Remove(FormsAuthentication.FormsCookieName);
						FormsAuthentication.SignOut();
						Session.Clear();
						Session.Abandon();
						// Przekierowanie do okna logowania
						Response.Redirect("../Login.aspx", true);

						break;
				}
			}
		}
	}
}
