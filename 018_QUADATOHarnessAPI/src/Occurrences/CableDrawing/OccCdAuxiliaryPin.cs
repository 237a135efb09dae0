/*
 * Defines an auxiliary pin that adds only an internal ID constructor to OccCdPin.
 */
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdAuxiliaryPin : OccCdPin
    {
        internal OccCdAuxiliaryPin(string id) : base(id) { }
    }
}
