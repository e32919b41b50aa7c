/*
 * Parameter object whose nullable members IdRachunku, IdWniosku and DataWyplaty are left out of
 * the XML when unset, through the XmlSerializer ShouldSerialize naming pattern. The Guid and
 * Boolean members have no such methods and are always written; for example, an unset
 * OznaczJakoWydrukowana appears as false.
 */
using brineBex;
using System;
using System.Web;

namespace brineBex
{
   public class UmowaZlecenieParametry
   {
      public Guid IdUmowy { get; set; }
      public Guid? IdRachunku { get; set; }
      public Guid? IdWniosku { get; set; }
      public DateTime? DataWyplaty { get; set; }
      public Boolean Rachunek { get; set; }
      public Boolean Umowa { get; set; }
      public Boolean RejestrGodzin { get; set; }
      public Boolean PotwierdzenieRealizacjiWynagrodzeniePlatne { get; set; }
      public Boolean MinWynInfo { get; set; }
      public Boolean OznaczJakoWydrukowana { get; set; }
      public Boolean OznaczRachunekJakoWydrukowany { get; set; }

      public Boolean ShouldSerializeIdRachunku()
      {
         return IdRachunku.HasValue;
      }

      public Boolean ShouldSerializeIdWniosku()
      {
         return IdWniosku.HasValue;
      }

      public Boolean ShouldSerializeDataWyplaty()
      {
         return DataWyplaty.HasValue;
      }
   }
}
