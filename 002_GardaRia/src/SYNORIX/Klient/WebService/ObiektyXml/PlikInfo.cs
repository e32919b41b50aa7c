using System;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml
{
   /// <summary>
   /// Informacja o pliku zapisanym w SYNORIX (odpowiedź zapisu pliku): jego identyfikator.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "PlikInfo", IsNullable = false)]
   public class PlikInfo
   {
      [XmlElement(ElementName = "IuPlikuSynorix")]
      public string IuPlikuSynorix { get; set; }
   }
}
