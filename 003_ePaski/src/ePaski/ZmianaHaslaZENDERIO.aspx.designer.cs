namespace ePaski
{
    public partial class WebForm2
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblLogin;

        protected global::System.Web.UI.WebControls.TextBox tbLogin;

        protected global::System.Web.UI.WebControls.Label lblHaslo;

        protected global::System.Web.UI.WebControls.TextBox tbHaslo;

        protected global::System.Web.UI.WebControls.Label lblNoweHaslo;

        protected global::System.Web.UI.WebControls.TextBox tbNoweHaslo;

        protected global::System.Web.UI.WebControls.Label lblPowtorzHaslo;

        protected global::System.Web.UI.WebControls.TextBox tbPowtorzHaslo;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.LinkButton btnZmienHaslo;

        protected global::System.Web.UI.WebControls.Label lblInfo;

        protected global::System.Web.UI.WebControls.Label lblKomunikat;
    }
}
