/*
 * Two parameter holders that both carry a year and a month: one names a single employee by Guid,
 * the other passes the employees as an XML string.
 */
using System;
using System.Web;

namespace brineBex
{
    public class HarmBledyParametry
    {
        public Guid IdPracownika { get; set; }
        /// <summary>
        /// Rok and Miesiac are plain ints with no range check, and default to 0 when unset.
        /// </summary>
        public int Rok { get; set; }
        public int Miesiac { get; set; }
    }

    public class HarmBledyZbiorczoParametry
    {
        public string PracownicyXml { get; set; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }
    }
}
