namespace GardaRia.KOLKaP
{
    public partial class NadgodzinyDoOdbioru
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblOpis;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
        protected global::System.Web.UI.WebControls.TextBox tbImie;
        protected global::System.Web.UI.WebControls.TextBox tbPesel;
        protected global::System.Web.UI.WebControls.TextBox tbNrKartoteki;
        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected global::System.Web.UI.WebControls.TextBox tbDataOd;
        protected global::System.Web.UI.WebControls.TextBox tbDataDo;
        protected global::System.Web.UI.WebControls.CheckBox cbSumarycznie;
        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;
        protected global::System.Web.UI.WebControls.LinkButton btnWybierz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
    }
}
