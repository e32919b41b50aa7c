/*
 * Holds the IdRozwiazania identifier and the OznaczJakoWydrukowana flag as settable parameters.
 */
using System;
using System.Web;

namespace brineBex
{
    public class RozwiazanieUmowyZlecenieParametry
    {
        public Guid IdRozwiazania { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
