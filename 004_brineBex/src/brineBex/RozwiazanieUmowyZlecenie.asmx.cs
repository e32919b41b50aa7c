/*
 * Parameter holder with IdRozwiazania and an OznaczJakoWydrukowana flag, nothing more.
 */
using System;

namespace brineBex
{
    public class RozwiazanieUmowyZlecenieParametry
    {
        public Guid IdRozwiazania { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
