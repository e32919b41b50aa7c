namespace GardaRia.KOLKaP {
    
    
    public partial class AdmWspAneksUZWydruk {
        
        /// <summary>
        /// Kontrolka dsRapUmowaZlecenie.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// Do zmiany typu pola należy użyć pliku projektu projektanta.
        /// </remarks>
        protected global::GardaRia.KOLKaP.DsRapUmowaZlecenie dsRapUmowaZlecenie;
        
        /// <summary>
        /// Kontrolka conn.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// Do zmiany typu pola należy użyć pliku projektu projektanta.
        /// </remarks>
        protected global::System.Data.SqlClient.SqlConnection conn;
        
        /// <summary>
        /// Kontrolka cmdRapUmowaZlecenieAneks.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// Do zmiany typu pola należy użyć pliku projektu projektanta.
        /// </remarks>
        protected global::System.Data.SqlClient.SqlCommand cmdRapUmowaZlecenieAneks;
        
        /// <summary>
        /// Kontrolka Form1.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// Do zmiany typu pola należy użyć pliku projektu projektanta.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Kontrolka dv.
        /// </summary>
        /// <remarks>
        /// Pole wygenerowane automatycznie.
        /// Do zmiany typu pola należy użyć pliku projektu projektanta.
        /// </remarks>
        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
    }
}
