namespace ePaski
{
    public partial class Pity
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDaneDoPitZakladka;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.DropDownList ddlRokOd;

        protected global::System.Web.UI.WebControls.Button btnOdswiez;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvPity;

        protected global::System.Web.UI.WebControls.ObjectDataSource odsPity;

        protected global::System.Web.UI.WebControls.Label lblKomunikat;

        protected global::System.Web.UI.WebControls.LinkButton btnOkForm;

        protected global::System.Web.UI.WebControls.LinkButton btnAnulujForm;

        protected global::System.Web.UI.WebControls.TextBox tbIdForm;

        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
