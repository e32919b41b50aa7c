/*
 * Lets the user choose a request type from a drop-down list filled according to permission checks,
 * and shows the matching filter page by setting the src attribute of the Panel element. On the
 * first load the AKCJA request parameter selects the option set. ZATRUDNIENIE offers two request
 * types and WSP offers three, each added only when DataMod.Prawa.Odczytaj grants execute rights.
 * ddlWnioski_SelectedIndexChanged maps the chosen value to the same URLs again, so the two
 * mappings must be kept in step.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmZatrudnienie.
	/// </summary>
	public class AdmZatrudnienie : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DropDownList ddlWnioski;
        /// <summary>
        /// Element whose src and height attributes are set to the page being shown; it starts at
        /// Pusta.aspx.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;

        /// <summary>
        /// All setup runs only on the first request; postbacks rely on the control's state and the
        /// change handler.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // This default stays in place whenever no permitted option maps to a URL, e.g.
                // when neither right is granted for ZATRUDNIENIE.
                Panel.Attributes["src"] = "Pusta.aspx";

                ddlWnioski.Items.Clear();
                if (Request.Params["AKCJA"] == "ZATRUDNIENIE")
                {
                    bool z;
                    bool s;
                    string msg = "";
                    // Odczytaj returns whether the right is held and reports a lookup failure
                    // through msg. Any non-empty msg shows the error and stops before the list is
                    // filled.
                    z = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_ZATRUDNIENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref msg);
                    if (msg != "")
                    {
                        lblError.Text = Wspolne.FormatError(msg);
                        return;
                    }
                    s = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_DOD_STAN", Prawa.Rodzaj.PRAWO_WYKONANIE, ref msg);
                    if (msg != "")
                    {
                        lblError.Text = Wspolne.FormatError(msg);
                        return;
                    }

                    ddlWnioski.Items.Clear();
                    // Each allowed item is added and selected in turn, so the last one added stays
                    // selected: with both rights, value 0 is preselected.
                    if (s)
                    {
                        ListItem li = new ListItem("Wniosek o utworzenie nowego stanowiska", "1");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "1";
                    }
                    if (z)
                    {
                        ListItem li = new ListItem("Wniosek o zatrudnienie", "0");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "0";
                    }

                    Panel.Attributes["height"] = "90%";
                    if ((ddlWnioski.SelectedValue == "0"))
                    {
                        Panel.Attributes["src"] = "AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
                    }
                    else if (ddlWnioski.SelectedValue == "1")
                    {
                        Panel.Attributes["src"] = "AdmZatrudnienieFiltry.aspx?WNIOSEK=STANOWISKA";
                    }
                }
                else if (Request.Params["AKCJA"] == "WSP")
                {
                    bool z, p, k;
                    string msg = "";
                    z = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_WARUNKOW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref msg);
                    if (msg != "")
                    {
                        lblError.Text = Wspolne.FormatError(msg);
                        return;
                    }
                    p = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#PRZEDLUZENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref msg);
                    if (msg != "")
                    {
                        lblError.Text = Wspolne.FormatError(msg);
                        return;
                    }
                    k = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#KARY_NAGRODY", Prawa.Rodzaj.PRAWO_WYKONANIE, ref msg);
                    if (msg != "")
                    {
                        lblError.Text = Wspolne.FormatError(msg);
                        return;
                    }

                    ddlWnioski.Items.Clear();
                    // Items are added as 2, 1, 0. Because the last one added stays selected, value
                    // 0 is preselected whenever it is allowed.
                    if (k)
                    {
                        ListItem li = new ListItem("Wniosek o narodę", "2");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "2";
                    }
                    if (p)
                    {
                        ListItem li = new ListItem("Wniosek o przedłużenie umowy o pracę", "1");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "1";
                    }
                    if(z)
                    {
                        ListItem li = new ListItem("Wniosek o zmianę warunków zatrudnienia", "0");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "0";
                    }

                    // With no rights, a placeholder with value -1 is selected. It matches no
                    // branch below, so the panel keeps Pusta.aspx.
                    if (ddlWnioski.Items.Count <= 0)
                    {
                        ListItem li = new ListItem("Nie masz uprawnień do żadnej opcji współpracy", "-1");
                        ddlWnioski.Items.Add(li);
                        ddlWnioski.SelectedValue = "-1";
                    }
                    
                    Panel.Attributes["height"] = "90%";
                    // This value-to-URL mapping repeats the one in
                    // ddlWnioski_SelectedIndexChanged.
                    if ((ddlWnioski.SelectedValue == "0"))
                    {
                        Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=ZMIANA";
                    }
                    else if (ddlWnioski.SelectedValue == "1")
                    {
                        Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE";
                    }
                    else if (ddlWnioski.SelectedValue == "2")
                    {
                        Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=KARA";
                    }
                }
            }
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Runs the empty InitializeComponent and then the base initialisation.
		/// </summary>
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

        /// <summary>
        /// Reads AKCJA from the request again on each change and sets the panel's src for the newly
        /// selected value; value -1 or an empty selection leaves src unchanged.
        /// </summary>
        protected void ddlWnioski_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Request.Params["AKCJA"] == "ZATRUDNIENIE")
            {
                if ((ddlWnioski.SelectedValue == "0"))
                {
                    Panel.Attributes["src"] = "AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
                }
                else if (ddlWnioski.SelectedValue == "1")
                {
                    Panel.Attributes["src"] = "AdmZatrudnienieFiltry.aspx?WNIOSEK=STANOWISKA";
                }
            }
            else if (Request.Params["AKCJA"] == "WSP")
            {
                if ((ddlWnioski.SelectedValue == "0"))
                {
                    Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=ZMIANA";
                }
                else if (ddlWnioski.SelectedValue == "1")
                {
                    Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE";
                }
                else if (ddlWnioski.SelectedValue == "2")
                {
                    Panel.Attributes["src"] = "AdmWspFiltry.aspx?WNIOSEK=KARA";
                }
            }
        }
    }
}
