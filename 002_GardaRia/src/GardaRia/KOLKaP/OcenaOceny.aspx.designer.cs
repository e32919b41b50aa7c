namespace GardaRia.KOLKaP
{
    public partial class OcenaOceny
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlRokOd;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiacOd;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddlRokDo;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiacDo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected global::System.Web.UI.WebControls.Label lblNazwisko;
        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
        protected global::System.Web.UI.WebControls.Label lblImie;
        protected global::System.Web.UI.WebControls.TextBox tbImie;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox tbOcenyPodwladnego;
        protected global::System.Web.UI.WebControls.LinkButton btnPodwladnyWybierz;
        protected global::System.Web.UI.WebControls.LinkButton btnPodwladnyWyczysc;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
    }
}
