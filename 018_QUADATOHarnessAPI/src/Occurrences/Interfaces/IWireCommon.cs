using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Minimum wire data shared by library wires and rapid wires.
    /// </summary>
    public interface IWireCommon : I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Cross section (CrossSection)
        /// Total cross-section area (copper + isolation).
        /// </summary>
        AreaProperty CrossSection { get; }

        /// <summary>
        /// Outside diameter (OutsideDiameter)
        /// Diameter of the isolation.
        /// </summary>
        LengthProperty OutsideDiameter { get; }

        /// <summary>
        /// Color (Color)
        /// </summary>
        ColorProperty Color { get; }

        /// <summary>
        /// Imprint (Imprint)
        /// Describes an imprint that is printed on the object.
        /// </summary>
        TextProperty Imprint { get; set; }

        /// <summary>
        /// Material code (MaterialCode)
        /// </summary>
        TextProperty MaterialCode { get; }
    }
}
