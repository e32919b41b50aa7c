namespace GardaRia.KOLKaP
{
    public partial class ListyPlacLista
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox tbNumerListy;
        protected global::System.Web.UI.WebControls.Label lblRodzajMiesiaca;
        protected global::System.Web.UI.WebControls.DropDownList ddlRodzajMiesiaca;
        protected global::System.Web.UI.WebControls.Label lblRok;
        protected global::System.Web.UI.WebControls.TextBox tbRok;
        protected global::System.Web.UI.WebControls.Label lblMiesiac;
        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiac;
        protected global::System.Web.UI.WebControls.Label lblJednostka;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.Button btnOdswiez;
        protected global::System.Web.UI.WebControls.Button btnPodpisz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPobierzKlucz;
        protected global::System.Web.UI.WebControls.FileUpload fuKlucz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHaslo;
        protected global::System.Web.UI.WebControls.TextBox tbHaslo;
        protected global::System.Web.UI.WebControls.Button btnPodpiszOk;
        protected global::System.Web.UI.WebControls.Button btnPodpiszAnuluj;
        protected global::System.Web.UI.WebControls.Label lblKomunikat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Button btnZaznaczWszystko;
        protected global::System.Web.UI.WebControls.Button btnOdwrocZaznaczenie;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
    }
}
