namespace GardaRia.KOLKaP
{
    public partial class ObiegowkiLista
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblNazwisko;
        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
        protected global::System.Web.UI.WebControls.Label lblImie;
        protected global::System.Web.UI.WebControls.TextBox tbImie;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnRaport;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected global::System.Web.UI.WebControls.TextBox tbDataOd;
        protected global::System.Web.UI.WebControls.TextBox tbDataDo;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostkiRaport;
        protected global::System.Web.UI.WebControls.TextBox tbDataOdRaport;
        protected global::System.Web.UI.WebControls.TextBox tbDataDoRaport;
        protected global::System.Web.UI.WebControls.CheckBox cbPrzeterminowane;
        protected global::System.Web.UI.WebControls.LinkButton btnRaportWybierz;
    }
}
