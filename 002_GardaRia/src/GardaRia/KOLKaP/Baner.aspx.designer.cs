namespace GardaRia.KOLKaP
{
    public partial class Baner
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblSerwer;
        protected global::System.Web.UI.WebControls.Label lbFirma;
        protected global::System.Web.UI.WebControls.Label lbUzytkownik;
        protected global::System.Web.UI.WebControls.Label lblWersja;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWymaganaAktualizacja;
        protected global::System.Web.UI.WebControls.Label lblWersjaWymagana;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWebserviceWymagany;
        protected global::System.Web.UI.WebControls.Label lblWebserviceWymagany;
        protected global::System.Web.UI.WebControls.HyperLink hlUstawienia;
    }
}
