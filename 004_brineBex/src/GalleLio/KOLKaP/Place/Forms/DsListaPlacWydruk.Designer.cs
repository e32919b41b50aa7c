namespace GalleLio.KOLKaP.Place.Forms {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DsListaPlacWydruk : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        public delegate void RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEventHandler(object sender, RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEvent e);
    }
}

#pragma warning restore 1591
