namespace GardaRia.KOLKaP {
    
    
    public partial class AdmWspCPAneksPodglad2 {
        
        /// <summary>
        /// conn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Data.SqlClient.SqlConnection conn;
        
        /// <summary>
        /// cmdWydrukiAneksowSekcjePolaList control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Data.SqlClient.SqlCommand cmdWydrukiAneksowSekcjePolaList;
        
        /// <summary>
        /// dsRapAneksyCP control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::GardaRia.KOLKaP.DsRapAneksyCP dsRapAneksyCP;
        
        /// <summary>
        /// cmdSWydrukowAneksowKonfigList control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Data.SqlClient.SqlCommand cmdSWydrukowAneksowKonfigList;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// literal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal literal;
    }
}
