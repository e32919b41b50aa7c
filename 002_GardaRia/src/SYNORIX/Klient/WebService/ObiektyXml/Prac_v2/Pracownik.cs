/*
 * Second-schema employee XML. It has the same scalar string fields and Firma as the Prac variant,
 * plus IuHistorii. Its addresses are AdresyAdres entries whose street is an identifier object.
 * Firma is redeclared in this namespace, so it is a different type from Prac.Firma even though
 * both hold only IuFirmy. Pracownicy here also implements IListSource, so data-binding controls
 * can take the object itself and receive Lista.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Prac_v2
{
   /// <summary>
   /// Pracownik (kontrahent) SYNORIX w postaci XML: dane osoby, jego firma i adresy.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Pracownik", IsNullable = false)]
   public class Pracownik : IPracownik
   {
      public string IuPracownika { get; set; }
      public string IdKontrahenta { get; set; }
      public string Imie { get; set; }
      public string Nazwisko { get; set; }
      public string Pesel { get; set; }
      public string DataUrodz { get; set; }
      public string Login { get; set; }
      public string Email { get; set; }
      public string CzyAktywny { get; set; }
      public string NazwaSkrocona { get; set; }
      public string NazwaPelna { get; set; }
      public string NazwaPelna2 { get; set; }
      public string Regon { get; set; }
      public string Nip { get; set; }
      public string CzyWspolpracownik { get; set; }
      public string CzyPracownik { get; set; }
      public string CzyOdbiorca { get; set; }
      public string CzyDostawca { get; set; }
      public string CzyWydawca { get; set; }
      public string CzyFilia { get; set; }
      public string CzyDokumenty { get; set; }
      public string Typ { get; set; }
      public string IuModyfikowal { get; set; }
      public string DataModyfikacji { get; set; }
      public string IuFirmy { get; set; }

      public Firma Firma { get; set; }

      // Identyfikator wpisu historii pracownika, do którego SYNORIX dołącza załączniki.
      public string IuHistorii { get; set; }

      /// <summary>
      /// Each entry becomes an Adres element inside an Adresy wrapper but with the AdresyAdres
      /// shape, a nested Ulica with IuUlicy and IuMutacji instead of flat text.
      /// </summary>
      [XmlArray(ElementName = "Adresy"), XmlArrayItem(ElementName = "Adres", Type = typeof(Adresy_v2.AdresyAdres))]
      public List<Adresy_v2.AdresyAdres> Adresy { get; set; }

      /// <summary>
      /// Creates Firma and an empty address list; each AdresyAdres added later creates its own
      /// nested objects in its constructor.
      /// </summary>
      public Pracownik()
      {
         Firma = new Firma();
         Adresy = new List<Adresy_v2.AdresyAdres>();
      }
   }

   [Serializable, XmlType(TypeName = "Firma")]
   public class Firma
   {
      public string IuFirmy { get; set; }
   }

   /// <summary>
   /// Lista pracowników (wynik wyszukiwania).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Pracownicy", IsNullable = false)]
   public class Pracownicy : IPracownicy, System.ComponentModel.IListSource
   {
      /// <summary>
      /// XmlElement without a wrapper puts each Pracownik directly under the Pracownicy root, and
      /// these elements deserialize into the v2 Pracownik type.
      /// </summary>
      [XmlElement(ElementName = "Pracownik", Type = typeof(Pracownik))]
      public List<Pracownik> Lista { get; set; }

      public Pracownicy()
      {
         Lista = new List<Pracownik>();
      }

      [XmlIgnore]
      public int Count { get { return Lista.Count; } }

      [XmlIgnore]
      public Pracownik this[int index] { get { return Lista[index]; } }

      /// <summary>Lista jako źródło danych siatek (AdmPracownicySynorix wiąże wynik wyszukiwania wprost).</summary>
      bool System.ComponentModel.IListSource.ContainsListCollection { get { return false; } }
      /// <summary>
      /// ContainsListCollection returns false, which tells binding code that GetList yields the
      /// rows themselves. GetList returns Lista itself, so edits made through a bound control
      /// change this object's list.
      /// </summary>
      System.Collections.IList System.ComponentModel.IListSource.GetList() { return Lista; }
   }
}
