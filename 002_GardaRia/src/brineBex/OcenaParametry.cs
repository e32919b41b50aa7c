/*
 * Holds the assessment and employee identifiers together with a year and a month as plain ints,
 * with no range checks.
 */
using System;
using System.Web;

namespace brineBex
{
    /// <summary>
    /// Parametry metody Ocena
    /// </summary>
    public class OcenaParametry
    {
        public Guid IdOceny { get; set; }
        public Guid IdPracownika { get; set; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }
    }
}
