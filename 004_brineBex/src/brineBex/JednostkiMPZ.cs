/*
 * List of Jednostka that Jednostki.Pobierz fills from the first result set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace brineBex
{
    [Serializable]
    public class JednostkiMPZ : List<Jednostka>
    {
        public JednostkiMPZ()
        {

        }

    }
}
