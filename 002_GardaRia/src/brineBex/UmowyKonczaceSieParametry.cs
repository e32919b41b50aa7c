/*
 * Parameter object in which ShouldSerializeDataOd and ShouldSerializeDataDo omit DataOd and DataDo
 * from the serialised XML when null. Flag-like members such as BezDanych are strings, so whatever
 * text the caller sets is written verbatim.
 */
using brineBex;
using System;
using System.Web;

namespace brineBex
{
   public class UmowyKonczaceSieParametry
   {
      public Guid IdFirmy { get; set; }
      public String MpzXml { get; set; }
      public String UmowyXml { get; set; }
      public DateTime? DataOd { get; set; }
      public DateTime? DataDo { get; set; }
      public String Sortowanie1 { get; set; }
      public String Sortowanie2 { get; set; }
      public String PracownicyZBardziejAktualnymiDanymi { get; set; }
      public String PracowniyZAltualnaUmowa { get; set; }
      public String BezDanych { get; set; }

      public Boolean ShouldSerializeDataOd()
      {
         return DataOd.HasValue;
      }

      public Boolean ShouldSerializeDataDo()
      {
         return DataDo.HasValue;
      }
   }
}
