/*
 * ListaGrupUprawnienPracownika wraps GrupaUprawnienPracownika entries. They are written directly
 * under the root with no wrapper element, because the list uses XmlElement rather than XmlArray.
 * Count and the indexer are XmlIgnore helpers over the same list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika
{
   /// <summary>
   /// Grupy uprawnień pracownika od daty; daty jako tekst yyyy-MM-dd HH:mm:ss.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "ListaGrupUprawnienPracownika", IsNullable = false)]
   public class ListaGrupUprawnienPracownika
   {
      [XmlElement(ElementName = "GrupaUprawnienPracownika", Type = typeof(GrupaUprawnienPracownika))]
      public List<GrupaUprawnienPracownika> Lista { get; set; }

      public ListaGrupUprawnienPracownika()
      {
         Lista = new List<GrupaUprawnienPracownika>();
      }

      /// <summary>
      /// Returns the object it was given, so a caller can add an entry and fill it in one
      /// expression; null and duplicates are accepted.
      /// </summary>
      public GrupaUprawnienPracownika Add(GrupaUprawnienPracownika obj)
      {
         Lista.Add(obj);
         return obj;
      }

      [XmlIgnore]
      public int Count { get { return Lista.Count; } }

      [XmlIgnore]
      public GrupaUprawnienPracownika this[int index] { get { return Lista[index]; } }
   }

   [Serializable, XmlType(TypeName = "GrupaUprawnienPracownika")]
   public class GrupaUprawnienPracownika
   {
      public string IuGrupyUprawnien { get; set; }
      public string NazwaGrupy { get; set; }
      /// <summary>
      /// DataOd is text, not DateTime, so the serializer passes it through without parsing.
      /// </summary>
      public string DataOd { get; set; }
   }
}
