/*
 * Holds an optional IdKthAltFirmy and an optional date, both nullable and without ShouldSerialize
 * methods.
 */
using System;
using System.Web;

namespace brineBex
{
    public class PracownicyEmaileParametry
    {
        public Guid? IdKthAltFirmy { get; set; }
        public DateTime? Data { get; set; }
    }
}
