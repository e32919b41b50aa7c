/*
 * Holds IdSzkolenia and a Rodzaj value of type SzkoleniaWydrukiRodzaj.
 */
using System;
using System.Web;

namespace brineBex
{
    public class SzkoleniaWydrukiParametry
    {
        public Guid IdSzkolenia { get; set; }
        public SzkoleniaWydrukiRodzaj Rodzaj { get; set; }
    }
}
