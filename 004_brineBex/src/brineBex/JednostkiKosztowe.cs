/*
 * Serializable list of Jednostka that Jednostki.Pobierz fills from the second result set of
 * MPZ_KOSZTY_LIST.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace brineBex
{
    [Serializable]
    public class JednostkiKosztowe : List<Jednostka>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public JednostkiKosztowe()
        {
        }
    }
}
