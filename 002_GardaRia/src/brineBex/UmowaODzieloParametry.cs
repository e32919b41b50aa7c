/*
 * Holds parameters for an agreement printout. IdWniosku and DataWyplaty are optional and left out
 * of XmlSerializer output while null. The four bool flags are always written and are false by
 * default.
 */
using System;
using System.Web;

namespace brineBex
{
    public class UmowaODzieloParametry
    {
        public Guid IdUmowy { get; set; }
        public Guid? IdWniosku { get; set; }
        public bool ShouldSerializeIdWniosku() { return IdWniosku != null; }
        public DateTime? DataWyplaty { get; set; }
        public bool ShouldSerializeDataWyplaty() { return DataWyplaty != null; }
        public bool WydrukUmowy { get; set; }
        public bool WydrukRachunku { get; set; }
        public bool BezPotwierdzen { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
