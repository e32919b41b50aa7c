/*
 * Declares one member, UnBind, which takes and returns nothing.
 */
using System.Data.SqlClient;
using System.Web;

namespace GalleLio.KOLKaP
{
   public interface IRaportOdczyt
   {
      void UnBind();
   }
}
