namespace GardaRia.KOLKaP
{
    public partial class AdmWypowiedzenieRozwiazanieWydruk2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal literal;
    }
}
