/*
 * Adres is an XML-serializable address. Its flat text fields are all strings, including the postal
 * code and coordinates. Nested holder objects carry the identifiers for Gmina, Miasto, Poczta,
 * Powiat, Wojewodztwo and TypAdresu. The constructor creates every holder, so callers can set a
 * holder's identifier without a null check. Each holder is written as an element even when its
 * identifier is empty. The small holder classes at the end each carry a single identifier string.
 */
using System;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Adresy
{
   /// <summary>
   /// Adres pracownika w postaci XML.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Adres", IsNullable = false)]
   public class Adres : IAdres
   {
      public string IuAdresu { get; set; }
      public string IuTypuAdresu { get; set; }
      public string CzyAdresWolny { get; set; }
      public string NrDomu { get; set; }
      public string NrLokalu { get; set; }
      public string NazwaSkrocona { get; set; }
      public string NazwaPelna { get; set; }
      public string NazwaPelna2 { get; set; }
      public string Adres2 { get; set; }
      public string AdresTekst { get; set; }
      /// <summary>
      /// SzerGeogr and DlugGeogr are plain strings, so the serializer writes whatever text they
      /// hold without checking its format.
      /// </summary>
      public string SzerGeogr { get; set; }
      public string DlugGeogr { get; set; }
      public string UlicaNazwa { get; set; }
      public string PocztaNazwa { get; set; }
      public string KodPocztowy { get; set; }
      public string MiejscowoscNazwa { get; set; }
      public string GminaNazwa { get; set; }
      public string PowiatNazwa { get; set; }
      public string WojewodztwoNazwa { get; set; }
      public string KrajNazwa { get; set; }

      // Identyfikatory słownikowe adresu (Gmina, Miasto, Poczta, Powiat, Województwo) i typ adresu,
      // wypełniane przy przepisywaniu adresu wniosku o zatrudnienie do SYNORIX; ulica tekstem.
      public AdresGmina Gmina { get; set; }
      public AdresMiasto Miasto { get; set; }
      public AdresPoczta Poczta { get; set; }
      public AdresPowiat Powiat { get; set; }
      public AdresTypAdresu TypAdresu { get; set; }
      public AdresWojewodztwo Wojewodztwo { get; set; }
      /// <summary>
      /// Here the street is only text, whereas the Adresy_v2 address replaces it with an object
      /// carrying street and mutation identifiers.
      /// </summary>
      public string Ulica { get; set; }

      /// <summary>
      /// Only the six holders are created here; every string field starts as null and is left out
      /// of the XML until it is set.
      /// </summary>
      public Adres()
      {
         Gmina = new AdresGmina();
         Miasto = new AdresMiasto();
         Poczta = new AdresPoczta();
         Powiat = new AdresPowiat();
         TypAdresu = new AdresTypAdresu();
         Wojewodztwo = new AdresWojewodztwo();
      }
   }

   /// <summary>
   /// The XmlType names give these holders serialized type names matching their property names
   /// rather than the Adres-prefixed class names.
   /// </summary>
   [Serializable, XmlType(TypeName = "Gmina")]
   public class AdresGmina { public string IuGminy { get; set; } }

   [Serializable, XmlType(TypeName = "Miasto")]
   public class AdresMiasto { public string IuMiasta { get; set; } }

   [Serializable, XmlType(TypeName = "Poczta")]
   public class AdresPoczta { public string IuPoczty { get; set; } }

   [Serializable, XmlType(TypeName = "Powiat")]
   public class AdresPowiat { public string IuPowiatu { get; set; } }

   [Serializable, XmlType(TypeName = "TypAdresu")]
   public class AdresTypAdresu { public string IuTypuAdresu { get; set; } }

   [Serializable, XmlType(TypeName = "Wojewodztwo")]
   public class AdresWojewodztwo { public string IuWojewodztwa { get; set; } }
}
