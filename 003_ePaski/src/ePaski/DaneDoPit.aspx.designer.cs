namespace ePaski
{
    public partial class DaneDoPit
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPityZakladka;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblImie;

        protected global::System.Web.UI.WebControls.Label lblNazwisko;

        protected global::System.Web.UI.WebControls.Label lblDataUrodzenia;

        protected global::System.Web.UI.WebControls.Label lblRodzajIdentyfikatoraPodatkowego;

        protected global::System.Web.UI.WebControls.Label lblIdentyfikatorPodatkowy;

        protected global::System.Web.UI.WebControls.Label lblUrzadSkarbowy;

        protected global::System.Web.UI.WebControls.Label lblKraj;

        protected global::System.Web.UI.WebControls.Label lblWojewodztwo;

        protected global::System.Web.UI.WebControls.Label lblPowiat;

        protected global::System.Web.UI.WebControls.Label lblGmina;

        protected global::System.Web.UI.WebControls.Label lblUlica;

        protected global::System.Web.UI.WebControls.Label lblNrDomu;

        protected global::System.Web.UI.WebControls.Label lblNrLokalu;

        protected global::System.Web.UI.WebControls.Label lblMiejscowosc;

        protected global::System.Web.UI.WebControls.Label lblKodPocztowy;

        protected global::System.Web.UI.WebControls.Label lblKontakt;
    }
}
