namespace GardaRia.KOLKaP
{
    public partial class KartyEwidencjiObecnosciKartaWydruk
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.LinkButton btnZamknij;
        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnZatwierdzPomimo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDv;
        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPdfHandler;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifEmbeddedPdfHandler;
        protected global::System.Web.UI.WebControls.TextBox tbPowod;
        protected global::System.Web.UI.WebControls.LinkButton btnFormZatwierdz;
        protected global::System.Web.UI.WebControls.LinkButton btnFormAnuluj;
    }
}
