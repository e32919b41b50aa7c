/*
 * Holds IdUmowy together with the Oswiadczenie and PochodneNaUmowie flags, both false by default.
 */
using System;
using System.Web;

namespace brineBex
{
    public class UmowaOPraceParametry
    {
        public Guid IdUmowy { get; set; }
        public bool Oswiadczenie { get; set; }
        public bool PochodneNaUmowie { get; set; }
    }
}
