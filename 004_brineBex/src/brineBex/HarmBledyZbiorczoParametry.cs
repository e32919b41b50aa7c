/*
 * Parameter holder carrying a PracownicyXml string with a year and month, where HarmBledyParametry
 * carries a single employee id.
 */
using System.Web;
using System.Web.Services;

using System.Data.SqlClient;

using SYNORIX.Klient.WebService;


using System.Security.Cryptography;


namespace brineBex
{
    //parametry
    public class HarmBledyZbiorczoParametry
    {
        public string PracownicyXml { get; set; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }

        public HarmBledyZbiorczoParametry()
        {
        }
    }

}
