namespace GardaRia.KOLKaP
{
    public partial class HarmHarmonogramSzczegoly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblPrzedzialy;
        protected global::System.Web.UI.WebControls.DropDownList ddlGodzinaOd;
        protected global::System.Web.UI.WebControls.DropDownList ddlMinutyOd;
        protected global::System.Web.UI.WebControls.DropDownList ddlGodzinyDo;
        protected global::System.Web.UI.WebControls.DropDownList ddlMinutyDo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWzorceDni;
        protected global::System.Web.UI.WebControls.DropDownList ddlWzorceDni;
        protected global::System.Web.UI.WebControls.CheckBox cbDzienWolny;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRodzajDniaWolnego;
        protected global::System.Web.UI.WebControls.DropDownList ddlRodzajDniaWolnego;
        protected global::System.Web.UI.WebControls.CheckBox cbSwieto;
        protected global::System.Web.UI.WebControls.Button btnPowrot;
        protected global::System.Web.UI.WebControls.Button btnZapisz;
        protected global::System.Web.UI.WebControls.Button btnDodaj;
        protected global::System.Web.UI.WebControls.Button btnUsun;
        protected global::System.Web.UI.WebControls.Button btnDodajPomimo;
        protected global::System.Web.UI.WebControls.Button btnZapiszPomimo;
        protected global::System.Web.UI.WebControls.Label lblWynik;
        protected global::System.Web.UI.WebControls.Label lblWynikSprawdzania;
        protected global::System.Web.UI.WebControls.Button btnPowrotSprawdzone;
        protected global::System.Web.UI.WebControls.Button btnDodajSprawdzone;
    }
}
