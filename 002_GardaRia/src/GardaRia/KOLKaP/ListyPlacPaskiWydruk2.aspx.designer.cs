namespace GardaRia.KOLKaP
{
    public partial class ListyPlacPaskiWydruk2
    {
        protected global::GalleLio.KOLKaP.Place.Forms.DsListaPlacWydruk dsListaPlacWydruk;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Literal literal;
    }
}
