namespace GardaRia.KOLKaP
{
    public partial class OcenaWydruk
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
    }
}
