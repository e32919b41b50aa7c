namespace GardaRia.KOLKaP
{
    public partial class WnioskiPolecenieNadgodzinSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblNadgodzinySobota;

        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnDoAkceptacji;

        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;

        protected global::System.Web.UI.HtmlControls.HtmlButton btnOdrzuc;

        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucForm;

        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucAnuluj;

        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzucenia;

        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;

        protected global::System.Web.UI.WebControls.Label lblNazwisko;

        protected global::System.Web.UI.WebControls.Label lblImie;

        protected global::System.Web.UI.WebControls.Label lblJednostka;

        protected global::System.Web.UI.WebControls.Label lblStanowisko;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGodzinySzczegly;

        protected global::System.Web.UI.WebControls.DropDownList ddlRodzaj;

        protected global::System.Web.UI.WebControls.TextBox tbDzien;

        protected global::System.Web.UI.WebControls.TextBox tbGodzinaOd;

        protected global::System.Web.UI.WebControls.TextBox tbGodzinaDo;

        protected global::System.Web.UI.WebControls.TextBox tbUzasadnienie;

        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyDodaj;

        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyZapisz;

        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyAnuluj;

        protected global::System.Web.UI.WebControls.GridView gvGodziny;
    }
}
