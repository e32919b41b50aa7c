/*
 * Cargo-type codes 1 to 20 of the FA(3) schema namespace, as an enum that XmlSerializer reads and
 * writes only through the string in each XmlEnum attribute. The member names never reach the
 * document, so renaming a member changes nothing in the XML, but changing an attribute string
 * changes what is written and read.
 */
namespace GalleLio.KOLKaP.KSeF.FA_3 {
    /// <summary>Rodzaj ładunku (kody 1-20 wzoru FA(3)).</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TLadunek {
        
        /// <summary>
        /// No member has an explicit value, so each underlying number is one below its code: Item1
        /// is 0 and is written as "1", Item5 is 4 and is written as "5". default(TLadunek) is
        /// Item1, and casting to int does not give the code.
        /// </summary>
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

        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,

        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,

        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,

        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,

        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,

        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Item15,

        [System.Xml.Serialization.XmlEnumAttribute("16")]
        Item16,

        [System.Xml.Serialization.XmlEnumAttribute("17")]
        Item17,

        [System.Xml.Serialization.XmlEnumAttribute("18")]
        Item18,

        [System.Xml.Serialization.XmlEnumAttribute("19")]
        Item19,

        /// <summary>
        /// Only these twenty strings map to a member, so reading "0" or "21" makes XmlSerializer
        /// throw instead of producing a value.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        Item20,
    }
}
