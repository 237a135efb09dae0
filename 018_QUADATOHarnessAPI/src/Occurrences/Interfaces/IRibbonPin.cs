using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Ribbon pin: both a ribbon control point and a pin, so it can hold wire connections.
    /// </summary>
    public interface IRibbonPin : IGraphicalOccurrence, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IRibbonControlPoint, IControlPoint, IElectricalOptionsMember, IPinBase
    {
        /// <summary>
        /// Selectable (Selectable)
        /// Flags the occurrence as selectable in the 3D graphical window.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// RefDes (RefDes)
        /// The refdes.
        /// </summary>
        TextProperty RefDes { get; }

        /// <summary>
        /// Fixed extra length (FixedExtraLength)
        /// Fixed extra length. Can be used to represent stripping length for example
        /// </summary>
        LengthProperty FixedExtraLength { get; }
    }
}
