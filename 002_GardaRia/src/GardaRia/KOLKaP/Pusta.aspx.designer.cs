namespace GardaRia.KOLKaP
{
    public partial class Pusta
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
