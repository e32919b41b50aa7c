/*
 * Exposes only a read-only Count, with no member to reach items.
 */
using SYNORIX.Klient.WebService.ObiektyXml;

namespace SYNORIX.Klient.WebService.ObiektyXml
{
   public interface IPracownicy
   {
      int Count { get; }
   }
}
