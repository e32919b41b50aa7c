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
   }
}
