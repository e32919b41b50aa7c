namespace GardaRia.KOLKaP
{
    public partial class WnioskiOOdbiorNadgodzinWydruk
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
    }
}
