/*
 * Holds the IdKaryNagrody identifier and the OznaczJakoWydrukowana flag as settable parameters.
 */
using System;
using System.Web;

namespace brineBex
{
    public class NagrodaParametry
    {
        public Guid IdKaryNagrody { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
