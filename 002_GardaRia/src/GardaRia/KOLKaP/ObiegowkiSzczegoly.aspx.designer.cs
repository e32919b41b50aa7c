namespace GardaRia.KOLKaP
{
    public partial class ObiegowkiSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblObiegowka;

        protected global::System.Web.UI.WebControls.Label lblDataZakonczenia;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.Label lblJednostka;

        protected global::System.Web.UI.WebControls.Label lblStanowisko;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolder;

        protected global::System.Web.UI.WebControls.PlaceHolder phOkienka;
    }
}
