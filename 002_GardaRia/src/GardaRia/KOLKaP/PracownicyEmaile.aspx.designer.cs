namespace GardaRia.KOLKaP
{
    public partial class PracownicyEmaile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblOpis;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox tbData;
        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected global::System.Web.UI.WebControls.LinkButton btnWybierz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.ObjectDataSource sdsListy;
    }
}
