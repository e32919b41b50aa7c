/*
 * A plain list of PasekSwiadczenieRpt entries with no members of its own.
 */
using System.Collections.Generic;

namespace brineBex
{
    public class PasekSwiadczeniaRpt : List<PasekSwiadczenieRpt>
    {
    }
}
