namespace GardaRia.KOLKaP
{
    public partial class HarmKartaEwidencjiZbiorczoWydruk2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnPoprzedni;

        protected global::System.Web.UI.WebControls.Label lblRokMiesiac;

        protected global::System.Web.UI.WebControls.Button btnNastepny;

        protected global::System.Web.UI.WebControls.Literal literal;
    }
}
