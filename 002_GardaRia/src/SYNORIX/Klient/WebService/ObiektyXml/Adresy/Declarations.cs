/*
 * Each of the eight namespaces under ObiektyXml gets its own Declarations struct with a
 * SchemaVersion constant, so code inside any of them can write Declarations.SchemaVersion
 * unqualified and resolve to its own copy. Because these are const fields, the compiler copies
 * each value into the code that reads it, so callers compiled in another assembly keep the old
 * value until rebuilt.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.Adresy
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.Bledy
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}

namespace SYNORIX.Klient.WebService.ObiektyXml.Programy
{
   public struct Declarations
   {
      public const string SchemaVersion = "";
   }
}
