namespace GardaRia.KOLKaP
{
	public partial class AdmWspFiltry
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNaglowek;
		protected global::System.Web.UI.WebControls.Label lblOpis;
		protected global::System.Web.UI.WebControls.Label lblError;
		protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
		protected global::System.Web.UI.WebControls.TextBox tbImie;
		protected global::System.Web.UI.WebControls.TextBox tbPesel;
		protected global::System.Web.UI.WebControls.Label lblDataOd;
		protected global::System.Web.UI.WebControls.TextBox tbDataOd;
		protected global::System.Web.UI.WebControls.Label lblDataDo;
		protected global::System.Web.UI.WebControls.TextBox tbDataDo;
		protected global::System.Web.UI.WebControls.CheckBox cbAktualneUmowy;
		protected global::System.Web.UI.WebControls.Label lblJednostka;
		protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
		protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
		protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl Panel;
	}
}
