namespace GardaRia.KOLKaP {
    
    
    public partial class UzytkownicyZastepowani {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// lblError control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblError;
        
        /// <summary>
        /// ddlAplikacja control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlAplikacja;
        
        /// <summary>
        /// lblLiczbaWierszy control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblLiczbaWierszy;
        
        /// <summary>
        /// gvZstepstwa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvZstepstwa;
        
        /// <summary>
        /// Button1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button Button1;
        
        /// <summary>
        /// lbUzytkownik control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbUzytkownik;
    }
}
