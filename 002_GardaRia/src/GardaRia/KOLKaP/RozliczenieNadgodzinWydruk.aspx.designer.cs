namespace GardaRia.KOLKaP
{
    public partial class RozliczenieNadgodzinWydruk
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Button btnPostBack;
        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
    }
}
