using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Szkol
{
   /// <summary>
   /// Stan szkolenia użytkownika (odpowiedź metody Pbi.PobierzSzkolenie): dla każdej firmy komunikat,
   /// pusty gdy szkolenie jest zaliczone.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Szkolenie", IsNullable = false)]
   public class Szkolenie
   {
      [XmlArray(ElementName = "Firmy"), XmlArrayItem(ElementName = "Firma", Type = typeof(Firma))]
      public List<Firma> Firmy { get; set; }
   }

   [Serializable, XmlType(TypeName = "Firma")]
   public class Firma
   {
      [XmlElement(ElementName = "IuFirmy")]
      public string IuFirmy { get; set; }

      [XmlElement(ElementName = "Komunikat")]
      public string Komunikat { get; set; }
   }
}
