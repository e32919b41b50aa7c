namespace GalleLio.KOLKaP.KSeF.FA_3 {
    /// <summary>Adres w transporcie faktury (wysyłka z, przez, do).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public partial class TAdres {
    }
}
