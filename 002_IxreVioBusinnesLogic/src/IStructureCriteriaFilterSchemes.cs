/*
 * Exposes a settable list of structure criteria filter schemes.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic
{
    public interface IStructureCriteriaFilterSchemes
    {
        List<StructureCriteriaFilterScheme> FilterSchemes { get; set; }
    }
}
