/*
 * AdresyAdres is the second-schema address. It has fewer flat fields than Adres, and its Ulica is
 * an object carrying identifiers and the name. It reuses the identifier holder classes from the
 * Adresy namespace. Its constructor creates all seven nested objects, so each one is serialized
 * even when empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SYNORIX.Klient.WebService.ObiektyXml.Adresy;

namespace SYNORIX.Klient.WebService.ObiektyXml.Adresy_v2
{
   /// <summary>
   /// Adres pracownika SYNORIX w drugiej wersji schematu: ulica ze słownika (identyfikator ulicy i
   /// jej mutacji) zamiast samej nazwy.
   /// </summary>
   [Serializable, XmlType(TypeName = "Adres")]
   public class AdresyAdres
   {
      public string IuAdresu { get; set; }
      public string NrDomu { get; set; }
      public string NrLokalu { get; set; }
      public string NazwaSkrocona { get; set; }
      public string NazwaPelna { get; set; }
      public string NazwaPelna2 { get; set; }
      public AdresGmina Gmina { get; set; }
      public AdresMiasto Miasto { get; set; }
      public AdresPoczta Poczta { get; set; }
      public AdresPowiat Powiat { get; set; }
      public AdresTypAdresu TypAdresu { get; set; }
      public AdresyAdresUlica Ulica { get; set; }
      public AdresWojewodztwo Wojewodztwo { get; set; }

      public AdresyAdres()
      {
         Gmina = new AdresGmina();
         Miasto = new AdresMiasto();
         Poczta = new AdresPoczta();
         Powiat = new AdresPowiat();
         TypAdresu = new AdresTypAdresu();
         Ulica = new AdresyAdresUlica();
         Wojewodztwo = new AdresWojewodztwo();
      }
   }

   /// <summary>
   /// IuUlicy identifies the dictionary street and IuMutacji one of its alternative names, while
   /// NazwaUlicy carries the name as text.
   /// </summary>
   [Serializable, XmlType(TypeName = "Ulica")]
   public class AdresyAdresUlica
   {
      public string IuUlicy { get; set; }
      public string IuMutacji { get; set; }
      public string NazwaUlicy { get; set; }
   }
}
