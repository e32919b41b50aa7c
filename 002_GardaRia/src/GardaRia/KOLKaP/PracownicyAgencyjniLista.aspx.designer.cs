using GardaRia.xsd;

namespace GardaRia.KOLKaP
{
    public partial class PracownicyAgencyjniLista
    {
        protected DsPracownicyAgencyjni dsPracownicyAgencyjni;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblNazwisko;

        protected global::System.Web.UI.WebControls.TextBox tbImie;

        protected global::System.Web.UI.WebControls.Label lblImie;

        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.TextBox tbNrDokTozsamosci;

        protected global::System.Web.UI.WebControls.CheckBox cbTylkoDodaniPrzezUzytkownika;

        protected global::System.Web.UI.WebControls.CheckBox cbAktywni;

        protected global::System.Web.UI.WebControls.LinkButton btnOdswiez;

        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;

        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;

        protected global::System.Web.UI.WebControls.GridView gvListy;

        protected global::System.Web.UI.WebControls.SqlDataSource sdsListy;
    }
}
