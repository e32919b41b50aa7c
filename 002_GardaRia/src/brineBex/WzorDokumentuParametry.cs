/*
 * Three always-serialised values: two Guids and the ZamianaSpacjiIPolskichZnakow flag.
 */
using brineBex;
using System;

namespace brineBex
{
   public class WzorDokumentuParametry
   {
      public Guid IdUmowy { get; set; }
      public Guid IdWzoru { get; set; }
      public Boolean ZamianaSpacjiIPolskichZnakow { get; set; }
   }
}
