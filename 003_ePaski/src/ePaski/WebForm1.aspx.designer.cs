namespace ePaski
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPityZakladka;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDaneDoPitZakladka;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiacOd;

        protected global::System.Web.UI.WebControls.DropDownList ddlRokOd;

        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiacDo;

        protected global::System.Web.UI.WebControls.DropDownList ddlRokDo;

        protected global::System.Web.UI.WebControls.Button btnOdswiez;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvPaski;

        protected global::System.Web.UI.WebControls.ObjectDataSource odsPaski;

        protected global::System.Web.UI.WebControls.Label lblKomunikat;

        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
