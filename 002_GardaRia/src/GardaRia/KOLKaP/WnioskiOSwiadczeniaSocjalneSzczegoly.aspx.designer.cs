namespace GardaRia.KOLKaP
{
    public partial class WnioskiOSwiadczeniaSocjalneSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.LinkButton btnDrukuj;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.Label spanWniosekTitle;

        protected global::System.Web.UI.WebControls.PlaceHolder phOswiadczenie;

        protected global::System.Web.UI.WebControls.LinkButton btnAnuluj;

        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;

        protected global::System.Web.UI.WebControls.TextBox tbOsoba;

        protected global::System.Web.UI.WebControls.LinkButton btnOsobaZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnOsobaAnuluj;
    }
}
