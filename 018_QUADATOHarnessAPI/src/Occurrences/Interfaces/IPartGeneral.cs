using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Shared appearance contract: material, transparency and selectability.
    /// </summary>
    public interface IPartGeneral : IElectricalOptionsMember, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, ITransformable, ITranslatable, IRotateable
    {
        /// <summary>
        /// Material (Material)
        /// </summary>
        MaterialInfo Material { get; set; }

        /// <summary>
        /// Transparency (Transparency)
        /// The object transparency
        /// </summary>
        DecimalProperty Transparency { get; set; }

        /// <summary>
        /// Selectable (Selectable)
        /// Flags the occurrence as selectable in the 3D graphical window.
        /// </summary>
        BooleanProperty Selectable { get; set; }
    }
}
