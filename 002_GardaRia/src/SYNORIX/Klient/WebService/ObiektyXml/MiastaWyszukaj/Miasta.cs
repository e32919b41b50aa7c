/*
 * Miasta holds search results as Miasto elements directly under the root. The constructor creates
 * the list, so Count, the indexer and Add work before deserialization fills anything. Each Miasto
 * pairs the identifier and name of its town, post office, Gmina, Powiat and Wojewodztwo with the
 * postal code.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj
{
   /// <summary>
   /// Miasta znalezione po kodzie pocztowym, nazwie i województwie (Slowniki.WyszukajMiasta).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Miasta", IsNullable = false)]
   public class Miasta
   {
      [XmlElement(ElementName = "Miasto")]
      public List<Miasto> MiastoCollection { get; set; }

      public Miasta()
      {
         MiastoCollection = new List<Miasto>();
      }

      [XmlIgnore]
      public int Count { get { return MiastoCollection.Count; } }

      /// <summary>
      /// Reads straight from the list, so an index outside 0 to Count-1 throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      [XmlIgnore]
      public Miasto this[int index] { get { return MiastoCollection[index]; } }

      public void Add(Miasto miasto)
      {
         MiastoCollection.Add(miasto);
      }
   }

   [Serializable, XmlType(TypeName = "Miasto")]
   public class Miasto
   {
      public string IuMiasta { get; set; }
      public string NazwaMiasta { get; set; }
      public string KodPocztowy { get; set; }
      public string IuPoczty { get; set; }
      public string NazwaPoczty { get; set; }
      public string IuGminy { get; set; }
      public string NazwaGminy { get; set; }
      public string IuPowiatu { get; set; }
      public string NazwaPowiatu { get; set; }
      public string IuWojewodztwa { get; set; }
      public string NazwaWojewodztwa { get; set; }
   }
}
