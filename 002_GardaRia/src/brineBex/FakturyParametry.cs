/*
 * Holds a specification identifier and a print kind for an invoice printout.
 */
using System;
using System.Web;

namespace brineBex
{
    public class FakturyParametry
    {
        public Guid IdSpecyfikacji { get; set; }
        public string RodzajWydruku { get; set; }
    }
}
