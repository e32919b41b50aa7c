namespace GardaRia.KOLKaP
{
    public partial class ListaObecnosciCP
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblKomunikat;
        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
        protected global::System.Web.UI.WebControls.TextBox tbImie;
        protected global::System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected global::System.Web.UI.WebControls.DropDownList ddlRok;
        protected global::System.Web.UI.WebControls.DropDownList ddlMiesiac;
        protected global::System.Web.UI.WebControls.CheckBox cbNaDzien;
        protected global::System.Web.UI.WebControls.TextBox tbDataOd;
        protected global::System.Web.UI.WebControls.TextBox tbDataDo;
        protected global::System.Web.UI.WebControls.CheckBox cbTylkoWlasne;
        protected global::System.Web.UI.WebControls.CheckBox cbDniWolne;
        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected global::System.Web.UI.WebControls.GridView gvListy;
        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
        protected global::System.Web.UI.WebControls.DropDownList ddlAbsencjeForm;
        protected global::System.Web.UI.WebControls.LinkButton btnAbsencjaFormZatwierdz;
        protected global::System.Web.UI.WebControls.LinkButton btnAbsencjaFormAnuluj;
        protected global::System.Web.UI.WebControls.TextBox tbIdPForm;
        protected global::System.Web.UI.WebControls.TextBox tbDataForm;
        protected global::System.Web.UI.WebControls.TextBox tbIdAForm;
        protected global::System.Web.UI.WebControls.TextBox tbIdObecnosci;
        protected global::System.Web.UI.WebControls.TextBox tbPowodAnulowania;
        protected global::System.Web.UI.WebControls.LinkButton btnAnulujTak;
        protected global::System.Web.UI.WebControls.LinkButton btnAnulujNie;
    }
}
