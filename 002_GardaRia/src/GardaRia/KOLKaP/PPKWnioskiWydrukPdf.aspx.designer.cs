namespace GardaRia.KOLKaP
{
    public partial class PPKWnioskiWydrukPdf
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
