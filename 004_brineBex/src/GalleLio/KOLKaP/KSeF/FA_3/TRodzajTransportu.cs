/*
 * Transport-kind codes 1 to 8 in the FA(3) namespace. XmlSerializer maps each member to its
 * XmlEnum string, so Item3 (underlying value 2) is written as "3", and any other code throws on
 * reading.
 */
namespace GalleLio.KOLKaP.KSeF.FA_3 {
    /// <summary>Rodzaj transportu (kody 1-8 wzoru FA(3)).</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRodzajTransportu {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,

        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,

        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
    }
}
