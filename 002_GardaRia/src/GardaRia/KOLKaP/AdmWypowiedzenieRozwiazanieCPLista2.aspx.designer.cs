namespace GardaRia.KOLKaP {
    
    
    public partial class AdmWypowiedzenieRozwiazanieCPLista2 {
        
        /// <summary>
        /// Kontrolka dvWypRozw.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Data.DataView dvWypRozw;
        
        /// <summary>
        /// Kontrolka dsWspolpracaCP.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::GardaRia.KOLKaP.DsWspolpracaCP dsWspolpracaCP;
        
        /// <summary>
        /// Kontrolka btnDodaj.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnDodaj;
        
        /// <summary>
        /// Kontrolka btnEdytuj.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnEdytuj;
        
        /// <summary>
        /// Kontrolka btnUsun.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnUsun;
        
        /// <summary>
        /// Kontrolka lblError.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblError;
        
        /// <summary>
        /// Kontrolka gvRozwiazania.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView gvRozwiazania;
    }
}
