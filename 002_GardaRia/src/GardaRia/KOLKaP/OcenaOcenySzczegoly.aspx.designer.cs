namespace GardaRia.KOLKaP
{
    public partial class OcenaOcenySzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblOcenaOkres;
        protected global::System.Web.UI.WebControls.Label lblPracownik;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcena;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcenaOcena;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcenaWynikOcena;
        protected global::System.Web.UI.WebControls.Label lblWynikOceny;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcenaWynikSamoocena;
        protected global::System.Web.UI.WebControls.Label lblWynikSamooceny;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcenaNiepomniejszana;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOcenaOcenaNiepomniejszana;
        protected global::System.Web.UI.WebControls.Label lblWynikOcenyNiepomniejszanej;
        protected global::System.Web.UI.WebControls.Label lblWynikSamoocenyNiepomniejszanej;
        protected global::System.Web.UI.WebControls.LinkButton btnPowrot;
        protected global::System.Web.UI.WebControls.LinkButton btnDrukuj;
        protected global::System.Web.UI.WebControls.Label lblJednostka;
        protected global::System.Web.UI.WebControls.Label lblStanowisko;
        protected global::System.Web.UI.WebControls.Label lblArkusz;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderNaglowek;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolder;
        protected global::System.Web.UI.WebControls.TextBox tbZadanieNazwa;
        protected global::System.Web.UI.WebControls.TextBox tbZadanieOpis;
        protected global::System.Web.UI.WebControls.DropDownList ddlZadaniePriorytet;
        protected global::System.Web.UI.WebControls.TextBox tbZadaniePrzewidywanaDataRealizacji;
        protected global::System.Web.UI.WebControls.DropDownList ddlZadanieStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenInputIdZadania;
        protected global::System.Web.UI.WebControls.LinkButton btnZadanieZapisz;
        protected global::System.Web.UI.WebControls.LinkButton btnZadanieDodaj;
    }
}
