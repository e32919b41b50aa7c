namespace GardaRia.KOLKaP {
    public partial class WnioskiOUrlopSzczegoly {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblNaglowek;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.LinkButton btnDoOpinii;
        protected global::System.Web.UI.WebControls.LinkButton btnDoAkceptacji;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnOdrzucOpn;
        protected global::System.Web.UI.WebControls.LinkButton btnZatwierdz;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnOdrzuc;
        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzucenia;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucForm;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzuceniaOpn;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucOpnForm;
        protected global::System.Web.UI.WebControls.Label lblNazwisko;
        protected global::System.Web.UI.WebControls.Label lblImie;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.Label lblStanowisko;
        protected global::System.Web.UI.WebControls.Label lblJednostka;
        protected global::System.Web.UI.WebControls.DropDownList ddlAbsencja;
        protected global::System.Web.UI.WebControls.Label lblUrlopOkolicznosciowy;
        protected global::System.Web.UI.WebControls.CheckBox cbGodzinowy;
        protected global::System.Web.UI.WebControls.TextBox tbDataOd;
        protected global::System.Web.UI.WebControls.TextBox tbGodzinaOd;
        protected global::System.Web.UI.WebControls.TextBox tbDataDo;
        protected global::System.Web.UI.WebControls.TextBox tbGodzinaDo;
        protected global::System.Web.UI.WebControls.TextBox tbUzasadnienie;
    }
}
