namespace ePaski
{
    public partial class WyborFirmy
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.DropDownList ddlFirma;

        protected global::System.Web.UI.WebControls.ImageButton btnDalej;
    }
}
