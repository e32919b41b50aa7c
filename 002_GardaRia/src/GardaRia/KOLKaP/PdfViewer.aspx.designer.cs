namespace GardaRia.KOLKaP
{
    public partial class PdfViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.LinkButton btnPoprzedni;

        protected global::System.Web.UI.WebControls.TextBox tbRok;

        protected global::System.Web.UI.WebControls.TextBox tbMiesiac;

        protected global::System.Web.UI.WebControls.LinkButton btnNastepny;

        protected global::System.Web.UI.WebControls.LinkButton btnZamknij;

        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;

        protected global::System.Web.UI.HtmlControls.HtmlButton btnZatwierdzPomimo;

        protected global::System.Web.UI.WebControls.TextBox tbPowod;

        protected global::System.Web.UI.WebControls.LinkButton btnFormZatwierdz;

        protected global::System.Web.UI.WebControls.LinkButton btnFormAnuluj;
    }
}
