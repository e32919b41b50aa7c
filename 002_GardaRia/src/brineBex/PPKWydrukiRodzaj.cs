/*
 * Five named values; Brak, declared first, is zero and the default.
 */
using System.Web;

namespace brineBex
{
   public enum PPKWydrukiRodzaj
   {
      Brak,
      RptPPKDeklaracjaRezygnacji,
      RptPPKWniosekOPrzystapienie5570,
      RptPPKWniosekOPrzystapienie5570PoTerminie,
      RptPPKWniosekOWznowienie,
   }
}
