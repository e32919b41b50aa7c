/*
 * Holds the input values for the BadaniaLekarskieWydruki method as settable properties, with no
 * logic of its own.
 */
using System;
using System.Web;

namespace brineBex
{
    /// <summary>
    /// Parametry metody BadaniaLekarskieWydruki
    /// </summary>
    public class BadaniaLekarskieParametry
    {
        public string MpzXml { get; set; }
        public string UmowyXml { get; set; }
        /// <summary>
        /// DataOd and DataDo are nullable, so either end of the date range can be left unset.
        /// </summary>
        public DateTime?  DataOd { get; set; }
        public DateTime?  DataDo { get; set; }
        public string Rodzaj { get; set; }
        public string UwzgledniajZAktualnymi { get; set; }
        public string Aktualne { get; set; }
        public string BezDanych { get; set; }
        /// <summary>
        /// Sort is an array, so several sort keys can be passed at once.
        /// </summary>
        public string[] Sort { get; set; }
        public string Naglowek { get; set; }
    }
}
