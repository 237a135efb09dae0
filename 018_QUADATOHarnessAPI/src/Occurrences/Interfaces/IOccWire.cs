/*
 * Describes a library-backed wire occurrence that can be routed, reconnected between pins,
 * replaced by a LibWire part and exported. On top of its inherited contracts it adds insulation,
 * separation and electrical class codes, raw length, interpolation and bending radius.
 */
using System;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWire : ILibraryOccurrence, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireElectricalOptions, IWire, IReconnectable, IControlPath, IGraphicalOccurrence, IWireCommon, IControlPathWithEnds, IControlPathWithBendingRadiusFactor, IWireHarnessAddable, ICableUnitAddable, IAutoRoutable, IRoutable, ISegmentRoutable, IQuadatoExportable, IElectricalOptionsMember, IComplexEntityAddable, ISpecialComponentHost, IReplaceable<LibWire>, IFixedLengthPath, IExportable3D
    {
        BooleanProperty Insulation { get; }

        TextProperty SeparationCode { get; set; }

        TextProperty ElClass { get; set; }

        LengthProperty RawLength { get; }

        /// <summary>
        /// Unlike the other members, this is a plain enum value rather than a wrapped property
        /// object.
        /// </summary>
        ApiPathInterpolationAlgorithm Interpolation { get; set; }

        LengthProperty BendingRadius { get; set; }
    }
}
