using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Rotation is angle plus axis, not an angle alone.
    /// </summary>
    public interface IRotateable : I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Rotation (Rotation)
        /// The angle of rotation combined with the axis around which to rotate.
        /// </summary>
        TransformProperty<AngleProperty> Rotation { get; set; }
    }
}
