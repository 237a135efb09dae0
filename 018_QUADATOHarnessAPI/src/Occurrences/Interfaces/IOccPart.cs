/*
 * Declares an empty interface combining six bases, among them ILibraryOccurrence and IPartGeneral.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccPart : IElectricalOptionsMember, IExportable3D, ILibraryOccurrence, IOccSubPart, IWireHarnessAddable, IPartGeneral
    {
    }
}
