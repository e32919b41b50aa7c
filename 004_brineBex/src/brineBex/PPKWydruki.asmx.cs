/*
 * Holds PPKWydruki parameters; ShouldSerializeData makes XmlSerializer leave Data out while it is
 * null, and the other members are always written.
 */
using System;
using System.Xml.Serialization;

namespace brineBex
{
    public class PPKWydrukiParametry
    {
        public Guid IdWniosku { get; set; }
        public Guid IdPracownika { get; set; }
        public DateTime? Data { get; set; }
        public bool ShouldSerializeData()
        {
            return (Data != null);
        }
        public bool OznaczJakoWydrukowana { get; set; }
        public PPKWydrukiRodzaj Rodzaj { get; set; }
    }
}
