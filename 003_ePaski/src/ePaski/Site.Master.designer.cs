namespace ePaski
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;

        protected global::System.Web.UI.WebControls.Label lblFirma;

        protected global::System.Web.UI.WebControls.LinkButton lbZmien;

        protected global::System.Web.UI.WebControls.LinkButton lbWyloguj;

        protected global::System.Web.UI.WebControls.LinkButton lbZmianaHasla;

        protected global::System.Web.UI.WebControls.Label lblUzytkownik;

        protected global::System.Web.UI.WebControls.Label lblWersja;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphZakladki;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
