/*
 * Describes a wrap tape occurrence, a surface protection that a LibSurfaceProtection part can
 * replace. Overlap is exposed as both a settable length and a settable ratio, while thickness and
 * width are read-only.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWrapTape : IOccSurfaceProtection, ILibraryOccurrence, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireHarnessAddable, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<QUADATO.Harness.API.LibraryParts.LibSurfaceProtection>
    {
        LengthProperty OverlappingLength { get; set; }

        PercentProperty OverlapRatio { get; set; }

        LengthProperty Thickness { get; }

        LengthProperty Width { get; }
    }
}
