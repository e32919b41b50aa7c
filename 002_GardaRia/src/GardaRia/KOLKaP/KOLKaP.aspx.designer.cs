namespace GardaRia.KOLKaP
{
    public partial class KOLKaPStrona
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.LinkButton btnSzkolenia;
        protected global::System.Web.UI.WebControls.LinkButton btnKartyEwidencjiObecnosci;
    }
}
