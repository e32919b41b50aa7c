namespace ePaski
{
    public partial class PitPlik
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
