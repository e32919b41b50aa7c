/*
 * PrawaPracownika pairs one IuPracownika with Prawo elements placed directly under the root, each
 * giving a program identifier and a Dostep value as text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Prac
{
   /// <summary>
   /// Prawa pracownika do aplikacji (Pracownik.PobierzPrawa / Pracownik.EdytujPrawa).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "PrawaPracownika", IsNullable = false)]
   public class PrawaPracownika
   {
      public string IuPracownika { get; set; }

      [XmlElement(ElementName = "Prawo", Type = typeof(Prawo))]
      public List<Prawo> Prawa { get; set; }

      public PrawaPracownika()
      {
         Prawa = new List<Prawo>();
      }

      /// <summary>
      /// Appends without looking for an existing entry with the same IuProgramu, so duplicates
      /// reach the XML.
      /// </summary>
      public void Add(Prawo prawo)
      {
         Prawa.Add(prawo);
      }
   }

   [Serializable, XmlType(TypeName = "Prawo")]
   public class Prawo
   {
      public string IuProgramu { get; set; }
      public string Dostep { get; set; }
   }
}
