namespace GardaRia.KOLKaP
{
    public partial class BadaniaSkierowaniaWydrukPdf
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
