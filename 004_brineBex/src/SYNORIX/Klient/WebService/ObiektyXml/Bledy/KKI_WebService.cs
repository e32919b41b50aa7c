namespace SYNORIX.Klient.WebService.ObiektyXml.Bledy {
    
    
    /// <summary>
    /// Wrapper for the static schema class for accessing XSD information
    ///for Obie0ktyi/Bledy/1.0
    /// </summary>
    public struct Declarations {
        
        /// <summary>
        /// The schema version.
        /// </summary>
        public const string SchemaVersion = "";
    }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji {
    
    
    /// <summary>
    /// Wrapper for the static schema class for accessing XSD information
    ///for Obie0ktyi/ListaPrawDoAplikacji/1.0
    /// </summary>
    public struct Declarations {
        
        /// <summary>
        /// The schema version.
        /// </summary>
        public const string SchemaVersion = "";
    }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda {
    
    
    /// <summary>
    /// Wrapper for the static schema class for accessing XSD information
    ///for Obie0ktyi/Metoda/1.0
    /// </summary>
    public struct Declarations {
        
        /// <summary>
        /// The schema version.
        /// </summary>
        public const string SchemaVersion = "";
    }
}
