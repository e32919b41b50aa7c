namespace GardaRia.KOLKaP
{
    public partial class RozwiazanieUmowyZlecenieWydrukPdf
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
