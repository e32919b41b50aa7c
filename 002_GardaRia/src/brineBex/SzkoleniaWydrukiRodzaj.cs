/*
 * Three named values; Brak, declared first, is the zero default.
 */
namespace brineBex
{
   public enum SzkoleniaWydrukiRodzaj
   {
      Brak,
      RptSzkolenieBhpOswiadczenie,
      RptSzkolenieOswiadczenie,
   }
}
