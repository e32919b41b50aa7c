namespace GalleLio
{
   /// <summary>
   /// Szyfrowanie haseł pod nazwą, którą woła GardaRia: te same metody co SzyfrowanieHasel
   /// (DeszyfrujBase64, OdszyfrujByteToUnicode, SzyfrujUnicodeToByte, ...); Odszyfruj to
   /// odszyfrowanie hasła zapisanego bez prefiksu Base64.
   /// </summary>
   public class Szyfrowanie : SzyfrowanieHasel
   {
      public static string Odszyfruj(string zakodowaneHaslo)
      {
         return DeszyfrujHaslo(zakodowaneHaslo);
      }
   }
}
