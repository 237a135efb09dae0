/*
 * Describes a wire terminal accessory that joins the accessory contract with the wire terminal
 * base's crimp and stripping data, and adds only a read-only terminal type text.
 */
using System;
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWireTerminalAccessory : IAccessoryBase, ICableUnitAddable, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireHarnessAddable, ILibraryOccurrence, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<BaseLibraryPart>, IWireTerminalBase
    {
        TextProperty WireTerminalType { get; }
    }
}
