/*
 * Holds two Guid identifiers, the Wspolpracownik and OznaczJakoWydrukowana flags and the
 * RodzajUmowy text, all as plain settable properties.
 */
using System;
using System.Web;

namespace brineBex
{
    public class KartaObiegowaParametry
    {
        public Guid IdUmowy { get; set; }
        public Guid IdRozwiazania { get; set; }
        public bool Wspolpracownik { get; set; }
        public string RodzajUmowy { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
