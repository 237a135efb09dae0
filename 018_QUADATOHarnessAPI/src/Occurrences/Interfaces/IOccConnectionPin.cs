/*
 * Declares an empty interface combining IElectricalOptionsMember, IVirtualPinsWrapper and
 * IExportable3D, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccConnectionPin : IElectricalOptionsMember, IVirtualPinsWrapper, IExportable3D
    {
    }
}
