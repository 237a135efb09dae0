using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Organizer path such as a bundle; a twist is one kind, adding only its twist factor.
    /// </summary>
    public interface IOrganizer : IWireHarnessAddable, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, ICableUnitAddable, IRoutable, ISegmentRoutable, IControlPath, IGraphicalOccurrence, IBundle, IOutsideDiameter, IElectricalOptionsMember, IComplexEntityAddable, ISpecialComponentHost, ICableTieHost, IFixedLengthPath, IExportable3D
    {
        /// <summary>
        /// Selectable (Selectable)
        /// Flags the occurrence as selectable in the 3D graphical window.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Raw length (RawLength)
        /// Raw length of the occurrence without special lengths (loops, protections, etc).
        /// </summary>
        LengthProperty RawLength { get; }

        /// <summary>
        /// Check of bending radii (BendingRadiiCheck)
        /// Setting that is used to determine whether or not the bending radius is checked. If the bending radius is not to be checked, no warnings can ever be given.
        /// </summary>
        BooleanProperty BendingRadiiCheck { get; set; }

        /// <summary>
        /// Interpolation algorithm (Interpolation)
        /// </summary>
        QUADATO.Harness.API.Common.Enums.ApiPathInterpolationAlgorithm Interpolation { get; set; }

        /// <summary>
        /// Bending radius (BendingRadius)
        /// Radius used in 3D when the path shows a radius.
        /// </summary>
        LengthProperty BendingRadius { get; set; }

        /// <summary>
        /// End points are returned as a sequence; callers should not assume exactly two.
        /// </summary>
        IEnumerable<IEndPointBase> GetEndPoints();
    }
}
