/*
 * Describes a wrap tape used as an accessory instead of as a surface protection, replaceable by
 * any BaseLibraryPart. Length and both overlap measures are settable, while color, width and
 * thickness are read-only.
 */
using System;
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWrapTapeAccessory : IAccessoryBase, ICableUnitAddable, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireHarnessAddable, ILibraryOccurrence, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<BaseLibraryPart>
    {
        ColorProperty Color { get; }

        LengthProperty Length { get; set; }

        LengthProperty Width { get; }

        LengthProperty OverlappingLength { get; set; }

        PercentProperty OverlapRatio { get; set; }

        LengthProperty Thickness { get; }
    }
}
