/*
 * Describes a twist occurrence: everything an organizer offers, plus a settable twist factor.
 */
using System;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Every base listed after IOrganizer is already among IOrganizer's own bases, so repeating
    /// them adds no members.
    /// </summary>
    public interface IOccTwist : IOrganizer, IWireHarnessAddable, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, ICableUnitAddable, IRoutable, ISegmentRoutable, IControlPath, IGraphicalOccurrence, IBundle, IOutsideDiameter, IElectricalOptionsMember, IComplexEntityAddable, ISpecialComponentHost, ICableTieHost, IFixedLengthPath, IExportable3D
    {
        /// <summary>
        /// Twist factor (percent)
        /// </summary>
        DecimalProperty TwistFactor { get; set; }
    }
}
