/*
 * Parameter object whose one nullable member, IdZmiany, has no ShouldSerialize method, unlike
 * similar classes here, so nothing suppresses it when null.
 */
using brineBex;
using System;
using System.Web;

namespace brineBex
{
   public class ZmianaWarunkowParametry
   {
      public Guid IdUmowy { get; set; }
      public Guid? IdZmiany { get; set; }
      public Int32 Typ { get; set; }
      public String AneksNaglowek { get; set; }
      public Boolean DodatkowaInformacja { get; set; }
      public Boolean JednostkaWNaglowku { get; set; }
      public Boolean OznaczJakoWydrukowana { get; set; }
   }
}
