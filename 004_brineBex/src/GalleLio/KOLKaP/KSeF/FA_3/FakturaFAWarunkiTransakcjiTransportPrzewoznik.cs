namespace GalleLio.KOLKaP.KSeF.FA_3 {
    /// <summary>Przewoźnik w warunkach transportu faktury.</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public partial class FakturaFAWarunkiTransakcjiTransportPrzewoznik {
    }
}
