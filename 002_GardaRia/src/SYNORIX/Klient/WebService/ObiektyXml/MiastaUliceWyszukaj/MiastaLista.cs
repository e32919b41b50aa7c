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
      public string IuGminy { get; set; }
      public string IuMiasta { get; set; }
      public string IuPoczty { get; set; }
      public string IuPowiatu { get; set; }
      public string IuWojewodztwa { get; set; }
      public string IuUlicy { get; set; }
      public string NazwaUlicy { get; set; }
      // false: miejscowość bez ulic w słowniku, ulica wpisana tekstem
      public bool UlicaCzySlownik { get; set; }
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
