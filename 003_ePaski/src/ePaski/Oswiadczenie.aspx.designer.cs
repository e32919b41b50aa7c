namespace ePaski
{
    public partial class Oswiadczenie
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.Label spanWniosekTitle;

        protected global::System.Web.UI.WebControls.PlaceHolder phOswiadczenie;

        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;

        protected global::System.Web.UI.WebControls.TextBox tbOsoba;

        protected global::System.Web.UI.WebControls.LinkButton btnOsobaZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnOsobaAnuluj;
    }
}
