using System;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj
{
   /// <summary>
   /// Miasta z ulicami znalezione po kodzie pocztowym i nazwie (Slowniki.WyszukajMiastaUlice); każda
   /// ulica może mieć mutacje (inne nazwy tej samej ulicy).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "MiastaLista", IsNullable = false)]
   public class MiastaLista
   {
      [XmlElement(ElementName = "MiastoUlica")]
      public MiastaListaMiastoUlica[] MiastoUlica { get; set; }
   }

   [Serializable, XmlType(TypeName = "MiastoUlica")]
   public class MiastaListaMiastoUlica : ICloneable
   {
      public string NazwaUlicy { get; set; }
      public string IuMutacjiWybor { get; set; }

      [XmlElement(ElementName = "Mutacja")]
      public MiastaListaMiastoUlicaMutacja[] Mutacja { get; set; }

      public object Clone()
      {
         return MemberwiseClone();
      }
   }

   [Serializable, XmlType(TypeName = "Mutacja")]
   public class MiastaListaMiastoUlicaMutacja
   {
      public string IuMutacji { get; set; }
      public string NazwaMutacji { get; set; }
   }
}
