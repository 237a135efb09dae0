using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
namespace QUADATO.Harness.API.Occurrences
{
    /// <summary>
    /// A class that contains extensions for occurrences that can be added to a cable unit.
    /// </summary>
    internal static class CableUnitAddableExtensions
    {
        /// <summary>
        /// Method that returns IOccCableUnit.
        /// </summary>
        /// <returns>IOccCableUnit.</returns>
        internal static Interfaces.IOccCableUnit GetCableUnit(this Interfaces.ICableUnitAddable occurrence)
        {
            Interfaces.IOccCableUnit returnValue;
            try
            {
                var occ = (BaseOccurrence)occurrence;
                var hpdOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The parent cable unit is looked up on the inner object and mapped back to an API
                // occurrence by the factory for this occurrence.
                var cableUnit = hpdOcc.GetParentCableUnit();
                // The result is null when the factory's object is not an IOccCableUnit.
                returnValue = (BaseOccsFactory.GetOccFactory(occurrence).GetApiOccurrence(cableUnit) as Interfaces.IOccCableUnit);
                // Access ends only on success; a failure above skips HpdAccessEnd.
                occ.HpdAccessEnd(hpdOcc);
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return returnValue;
        }

    }
}
