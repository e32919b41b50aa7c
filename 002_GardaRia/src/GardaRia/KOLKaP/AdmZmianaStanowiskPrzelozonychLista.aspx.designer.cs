namespace GardaRia.KOLKaP
{
    public partial class AdmZmianaStanowiskPrzelozonychLista
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblJednostka;

        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;

        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;

        protected global::System.Web.UI.WebControls.Button btnOdswiez;

        protected global::System.Web.UI.WebControls.Button btnDodaj;

        protected global::System.Web.UI.WebControls.Button btnEdytuj;

        protected global::System.Web.UI.WebControls.Button btnUsun;

        protected global::System.Web.UI.WebControls.Button btnPrzegladaj;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvZmianaStanowiskPrzelozonych;

        protected global::System.Web.UI.WebControls.SqlDataSource sdsZmianaStanowiskPrzelozonych;
    }
}
