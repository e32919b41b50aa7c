/*
 * Declares twenty read-write string properties, identifiers and names alike. SzerGeogr, DlugGeogr
 * and CzyAdresWolny are strings too, so implementers or callers must parse any numeric or flag
 * meaning themselves. The interface fixes no format, length or null rule for any member.
 */
using SYNORIX.Klient.WebService.ObiektyXml;

namespace SYNORIX.Klient.WebService.ObiektyXml
{
   public interface IAdres
   {
      string IuAdresu { get; set; }
      string IuTypuAdresu { get; set; }
      string CzyAdresWolny { get; set; }
      string NrDomu { get; set; }
      string NrLokalu { get; set; }
      string NazwaSkrocona { get; set; }
      string NazwaPelna { get; set; }
      string NazwaPelna2 { get; set; }
      string Adres2 { get; set; }
      string AdresTekst { get; set; }
      string SzerGeogr { get; set; }
      string DlugGeogr { get; set; }

      string UlicaNazwa { get; set; }
      string PocztaNazwa { get; set; }
      string KodPocztowy { get; set; }
      string MiejscowoscNazwa { get; set; }

      string GminaNazwa { get; set; }
      string PowiatNazwa { get; set; }
      string WojewodztwoNazwa { get; set; }
      string KrajNazwa { get; set; }
   }
}
