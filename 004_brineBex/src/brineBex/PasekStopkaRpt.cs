/*
 * A plain list of PasekStopkaItemRpt entries with no members of its own.
 */
using System.Collections.Generic;

namespace brineBex
{
    public class PasekStopkaRpt : List<PasekStopkaItemRpt>
    {
    }
}
