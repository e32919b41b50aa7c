namespace GardaRia.KOLKaP
{
    public partial class RozliczenieNadgodzinFiltry
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.DropDownList ddlRok;
        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiac;
        protected global::System.Web.UI.WebControls.TextBox tbPracownik;
        protected global::System.Web.UI.WebControls.Button btnPracownikWybierz;
        protected global::System.Web.UI.WebControls.Button btnPracownikUsun;
        protected global::System.Web.UI.WebControls.LinkButton btnEksportExcel;
        protected global::System.Web.UI.WebControls.LinkButton btnWybierz;
        protected global::System.Web.UI.WebControls.CheckBox cbAktywne;
        protected global::System.Web.UI.WebControls.LinkButton btnMpzWszystkie;
        protected global::System.Web.UI.WebControls.LinkButton btnMpzOdwroc;
        protected global::System.Web.UI.WebControls.GridView gvJednostki;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsJednostki;
        protected global::System.Web.UI.WebControls.CheckBox cbStanowiskaAktywne;
        protected global::System.Web.UI.WebControls.LinkButton btnStanowiskaWszystkie;
        protected global::System.Web.UI.WebControls.LinkButton btnStanowiskaOdwroc;
        protected global::System.Web.UI.WebControls.GridView gvStanowiska;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsStanowiska;
    }
}
