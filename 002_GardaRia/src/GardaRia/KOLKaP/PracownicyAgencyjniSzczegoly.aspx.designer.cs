namespace GardaRia.KOLKaP {
    
    
    public partial class PracownicyAgencyjniSzczegoly {
        
        /// <summary>
        /// conn control.
        /// </summary>
        protected global::System.Data.SqlClient.SqlConnection conn;
        
        /// <summary>
        /// cmdPracownicyAgencyjniBatch control.
        /// </summary>
        protected global::System.Data.SqlClient.SqlCommand cmdPracownicyAgencyjniBatch;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// lblError control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblError;
        
        /// <summary>
        /// tbNazwisko control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbNazwisko;
        
        /// <summary>
        /// tbImie control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbImie;
        
        /// <summary>
        /// ddlTypIdentyfikatora control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlTypIdentyfikatora;
        
        /// <summary>
        /// tbNrDokTozsamosci control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbNrDokTozsamosci;
        
        /// <summary>
        /// tbLogin control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbLogin;
        
        /// <summary>
        /// tbEmail control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbEmail;
        
        /// <summary>
        /// ddlAgencja control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlAgencja;
        
        /// <summary>
        /// lblNipAgencji control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblNipAgencji;
        
        /// <summary>
        /// ddlSchemat control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlSchemat;
        
        /// <summary>
        /// cbAktywny control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox cbAktywny;
        
        /// <summary>
        /// btnZapisz control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnZapisz;
        
        /// <summary>
        /// btnPowrot control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnPowrot;
    }
}
