/*
 * Enumeration of nine request kinds, numbered in declaration order from ZMIANA_LIMITOW at zero.
 */
namespace GardaRia.KOLKaP
{
   public enum WnioskiWspolpraca
   {
      ZMIANA_LIMITOW,
      ROZWIAZANIE_ZL,
      ROZWIAZANIE_CP,
      ZMIANA_CP,
      PRZEDLUZENIE,
      WYPOWIEDZENIE,
      ZMIANA_DANYCH,
      KARA,
      ZMIANA
   }
}
