namespace GardaRia.KOLKaP
{
    public partial class WnioskiOOdbiorNadgodzinSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.LinkButton btnDoOpinii;
        protected global::System.Web.UI.WebControls.LinkButton btnDoAkceptacji;
        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnOdrzuc;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnOdrzucOpn;
        protected global::System.Web.UI.WebControls.LinkButton btnDrukuj;
        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;
        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;
        protected global::System.Web.UI.WebControls.Label lblNazwisko;
        protected global::System.Web.UI.WebControls.Label lblImie;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.Label lblStanowisko;
        protected global::System.Web.UI.WebControls.Label lblJednostka;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGodziny;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGridGodziny;
        protected global::System.Web.UI.WebControls.GridView gvGodziny;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGodzinySzczegly;
        protected global::System.Web.UI.WebControls.GridView gvNadgodzinyWybor;
        protected global::System.Web.UI.WebControls.Label lblPodajGodzinyCalyDzien;
        protected global::System.Web.UI.WebControls.TextBox tbDzien;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGodzinaOd;
        protected global::System.Web.UI.WebControls.TextBox tbGodzinaOd;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnTimepickerButtonOd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGodzinaDo;
        protected global::System.Web.UI.WebControls.TextBox tbGodzinaDo;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnTimepickerButtonDo;
        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyDodaj;
        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyZapisz;
        protected global::System.Web.UI.WebControls.LinkButton btnGodzinyAnuluj;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzucenia;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucForm;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucAnuluj;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzuceniaOpn;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucOpnForm;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucOpnAnuluj;
    }
}
