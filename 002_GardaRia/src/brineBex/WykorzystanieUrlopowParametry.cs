/*
 * Parameter object in which only IdPracownika is optional: ShouldSerializeIdPracownika keeps it
 * out of the XML when null. No other member has such a method. RokOd, RokDo and the Pokaz…
 * Booleans are always written, while Aktualne and NieRozliczone are strings passed through exactly
 * as set.
 */
using brineBex;
using System;
using System.Web;

namespace brineBex
{
   public class WykorzystanieUrlopowParametry
   {
      public Guid IdFirmy { get; set; }
      public Int32 RokOd { get; set; }
      public Int32 RokDo { get; set; }
      public String ParametryXml { get; set; }
      public Guid? IdPracownika { get; set; }
      public String Aktualne { get; set; }
      public String NieRozliczone { get; set; }
      public Boolean PokazGodziny { get; set; }
      public Boolean PokazPozostaly { get; set; }
      public Boolean PokazWykorzystany { get; set; }
      public Boolean PokazEkwiwalent { get; set; }
      public Boolean PokazBiezacy { get; set; }
      public Boolean PokazZalegly { get; set; }
      public Boolean PokazZdrowotny { get; set; }
      public Boolean PokazOpiekaDziecko { get; set; }
      public Boolean PokazStanNaDzien { get; set; }
      public String NazwaFirmy { get; set; }
      public String Wersja { get; set; }

      public Boolean ShouldSerializeIdPracownika()
      {
         return IdPracownika.HasValue;
      }
   }
}
