/*
 * Holds the firm and request identifiers; a Guid that is never set stays Guid.Empty.
 */
using System;
using System.Web;

namespace brineBex
{
    /// <summary>
    /// Parametry metody OdbiorNadliczbowych
    /// </summary>
    public class OdbiorNadliczbowychParametry
    {
        public Guid IdFirmy { get; set; }
        public Guid IdWniosku { get; set; }
    }
}
