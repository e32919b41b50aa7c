namespace GardaRia.KOLKaP
{
    public partial class ZastepstwaLista
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvZstepstwa;

        protected global::System.Web.UI.WebControls.SqlDataSource sdsZastepstwa;
    }
}
