namespace GardaRia.KOLKaP {
    
    
    public partial class AdmZmianaLimitowSzczegoly {

        public new GardaRia.KOLKaP.AdmWspFiltry1 Master {
            get {
                return ((GardaRia.KOLKaP.AdmWspFiltry1)(base.Master));
            }
        }


        private System.Data.SqlClient.SqlCommand cmdAkLimityBatch;

        protected DsZmianaLimitow dsZmianaLimitow;

        private System.Data.SqlClient.SqlConnection conn;

        protected System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;

        private System.Data.SqlClient.SqlCommand cmdAKLimitySprawdz;

        private System.Data.SqlClient.SqlCommand cmdAkLimityWydrukiAneksowGeneruj;

        private System.Data.SqlClient.SqlCommand cmdAkLimitySekcjeWybraneList;

        private System.Data.SqlClient.SqlCommand cmdAkLimitySekcjeWybraneBatch;

        protected global::System.Web.UI.WebControls.Button btnDoAkceptacjiKJ;

        protected global::System.Web.UI.WebControls.Button btnAkceptujKJ;

        protected global::System.Web.UI.WebControls.Button btnZarzadAkceptuj;

        protected global::System.Web.UI.WebControls.Button btnWydruk;

        protected global::System.Web.UI.WebControls.Button btnPodpisano;

        protected global::System.Web.UI.WebControls.Button btnAnulowano;

        protected global::System.Web.UI.WebControls.Button btnGneruj;

        protected global::System.Web.UI.WebControls.Button btnPowrot;

        protected global::System.Web.UI.WebControls.Button btnZapisz;

        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.Label lblAdresaciZA;

        protected global::System.Web.UI.WebControls.CheckBoxList cblZarz;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.Label lblSekcje;

        protected global::System.Web.UI.WebControls.DataList dlSekcje;

        protected global::System.Web.UI.WebControls.TextBox tbImie;

        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;

        protected global::System.Web.UI.WebControls.TextBox tbStanowisko;

        protected global::System.Web.UI.WebControls.Label lblDataZmiany;

        protected global::System.Web.UI.WebControls.TextBox tbDataZmiany;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLimityTelefon;

        protected global::System.Web.UI.WebControls.Label lblTelefonOld;

        protected global::System.Web.UI.WebControls.TextBox tbTelefonOld;

        protected global::System.Web.UI.WebControls.Label lblTelefon;

        protected global::System.Web.UI.WebControls.TextBox tbTelefon;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLimityTelefonModem;

        protected global::System.Web.UI.WebControls.Label lblTelefonModemOld;

        protected global::System.Web.UI.WebControls.TextBox tbTelefonModemOld;

        protected global::System.Web.UI.WebControls.Label lblTelefonModem;

        protected global::System.Web.UI.WebControls.TextBox tbTelefonModem;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLimityKilometry;

        protected global::System.Web.UI.WebControls.Label lblKilometryOld;

        protected global::System.Web.UI.WebControls.TextBox tbKilometryOld;

        protected global::System.Web.UI.WebControls.Label lblKilometry;

        protected global::System.Web.UI.WebControls.TextBox tbKilometry;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLimityInfo;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox tbUzasadnienie;
    }
}
