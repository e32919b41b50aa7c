/*
 * Declares twenty-four read-write string properties, so values such as DataUrodz, DataModyfikacji,
 * Pesel, Nip and the Czy… members are carried as plain text with no type check or format rule
 * here. Parsing dates or flags, and validating those identifiers, falls to implementers or
 * callers.
 */
using SYNORIX.Klient.WebService.ObiektyXml;

namespace SYNORIX.Klient.WebService.ObiektyXml
{
   public interface IPracownik
   {
      string IuPracownika { get; set; }
      string IdKontrahenta { get; set; }
      string Imie { get; set; }
      string Nazwisko { get; set; }
      string Pesel { get; set; }
      string DataUrodz { get; set; }
      string Login { get; set; }
      string Email { get; set; }
      string CzyAktywny { get; set; }
      string NazwaSkrocona { get; set; }
      string NazwaPelna { get; set; }
      string NazwaPelna2 { get; set; }
      string Regon { get; set; }
      string Nip { get; set; }
      string CzyWspolpracownik { get; set; }
      string CzyPracownik { get; set; }
      string CzyOdbiorca { get; set; }
      string CzyDostawca { get; set; }
      string CzyWydawca { get; set; }
      string CzyFilia { get; set; }
      string Typ { get; set; }
      string IuModyfikowal { get; set; }
      string DataModyfikacji { get; set; }
      string IuFirmy { get; set; }
   }
}
