namespace GardaRia.KOLKaP
{
    public partial class ZastepstwaSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.TextBox tbDataOd;

        protected global::System.Web.UI.WebControls.TextBox tbDataDo;

        protected global::System.Web.UI.WebControls.LinkButton btnPracownicy;

        protected global::System.Web.UI.WebControls.ListBox lbPracownicy;

        protected global::System.Web.UI.WebControls.LinkButton btnAplikacjeWszystkie;

        protected global::System.Web.UI.WebControls.LinkButton btnAplikacjeOdwroc;

        protected global::System.Web.UI.WebControls.GridView gvAplikacje;
    }
}
