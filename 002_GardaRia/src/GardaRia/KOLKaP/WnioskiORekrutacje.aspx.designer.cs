namespace GardaRia.KOLKaP
{
    public partial class WnioskiORekrutacje
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblKomunikat;

        protected global::System.Web.UI.WebControls.Label lblNaglowek;

        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox tbStanowisko;

        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;

        protected global::System.Web.UI.WebControls.TextBox tbDataOd;

        protected global::System.Web.UI.WebControls.TextBox tbDataDo;

        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;

        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvListy;

        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
    }
}
