/*
 * ListaPrawMpz writes its PrawoMpz entries directly under the root. Add, Count and the indexer all
 * work on the one Lista created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz
{
   /// <summary>
   /// Prawa pracownika do jednostek (MPZ) z okresem obowiązywania; daty jako tekst yyyy-MM-dd HH:mm:ss.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "ListaPrawMpz", IsNullable = false)]
   public class ListaPrawMpz
   {
      [XmlElement(ElementName = "PrawoMpz", Type = typeof(PrawoMpz))]
      public List<PrawoMpz> Lista { get; set; }

      public ListaPrawMpz()
      {
         Lista = new List<PrawoMpz>();
      }

      public PrawoMpz Add(PrawoMpz obj)
      {
         Lista.Add(obj);
         return obj;
      }

      [XmlIgnore]
      public int Count { get { return Lista.Count; } }

      [XmlIgnore]
      public PrawoMpz this[int index] { get { return Lista[index]; } }
   }

   [Serializable, XmlType(TypeName = "PrawoMpz")]
   public class PrawoMpz
   {
      public string Mpz { get; set; }
      /// <summary>
      /// DataOd and DataDo are strings, so no date check happens on serialization, and a null
      /// DataDo is simply left out of the XML.
      /// </summary>
      public string DataOd { get; set; }
      public string DataDo { get; set; }
   }
}
