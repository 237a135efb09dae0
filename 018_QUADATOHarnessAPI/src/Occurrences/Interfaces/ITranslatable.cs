using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Position is held per axis as length values.
    /// </summary>
    public interface ITranslatable : I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// The position that defines the location of the object in space.
        /// </summary>
        TransformProperty<LengthProperty> Position { get; set; }
    }
}
