namespace GardaRia.KOLKaP
{
    public partial class WnioskiORekrutacjeSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.LinkButton btnAkceptuj;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnZarzOdrzucPopUp;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnPZOdrzucPopUp;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucPZ;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucZA;
        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;
        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;
        protected global::System.Web.UI.WebControls.LinkButton btnUsun;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.Label lblKomunikat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdresaciZA;
        protected global::System.Web.UI.WebControls.Label lblAdresaciZA;
        protected global::System.Web.UI.WebControls.CheckBoxList cblZarz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdresaciPZ;
        protected global::System.Web.UI.WebControls.Label lblAdresaciPZ;
        protected global::System.Web.UI.WebControls.CheckBoxList cblPZ;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdresaciHR;
        protected global::System.Web.UI.WebControls.Label lblAdresaciHR;
        protected global::System.Web.UI.WebControls.CheckBoxList cblHR;
        protected global::System.Web.UI.WebControls.TextBox tbStanowisko;
        protected global::System.Web.UI.WebControls.LinkButton btnStanowisko;
        protected global::System.Web.UI.WebControls.TextBox tbJednostka;
        protected global::System.Web.UI.WebControls.LinkButton btnJednostka;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrzyczyna;
        protected global::System.Web.UI.WebControls.TextBox tbPracownikWakat;
        protected global::System.Web.UI.WebControls.LinkButton btnPracownikWakat;
        protected global::System.Web.UI.WebControls.LinkButton btnPracownikWakatUsun;
        protected global::System.Web.UI.WebControls.TextBox tbWynagrodzenieOd;
        protected global::System.Web.UI.WebControls.TextBox tbWynagrodzenieDo;
        protected global::System.Web.UI.WebControls.TextBox tbDataZatrudnienia;
        protected global::System.Web.UI.WebControls.TextBox tbLiczbaWakatow;
        protected global::System.Web.UI.WebControls.DropDownList ddlRodzajRekrutacji;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUzasadnienieRekrutacji;
        protected global::System.Web.UI.WebControls.TextBox tbUzasadnienieRekrutacji;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUzasadnienie;
        protected global::System.Web.UI.WebControls.TextBox tbUzasadnienie;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaAP;
        protected global::System.Web.UI.WebControls.TextBox tbOpiniaAP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaPZ;
        protected global::System.Web.UI.WebControls.TextBox tbOpiniaPZ;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaZA;
        protected global::System.Web.UI.WebControls.TextBox tbOpiniaZA;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzucenia;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucZAForm;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucZAAnuluj;
        protected global::System.Web.UI.WebControls.TextBox tbPowodOdrzuceniaOpn;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucPZForm;
        protected global::System.Web.UI.WebControls.LinkButton btnOdrzucPZAnuluj;
    }
}
