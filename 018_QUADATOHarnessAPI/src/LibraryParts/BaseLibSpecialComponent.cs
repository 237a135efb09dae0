using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities.Entities;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Base library part representing <see cref="SpecialComponentBase"/> 
    /// such as: <see cref="Capacitor"/>, <see cref="Fuse"/>, <see cref="Resistor"/> and <see cref="Diode"/>.
    /// <br/>Derived properties included in the <see cref="BaseLibSpecialComponent"/> class are: 
    /// <see cref="Color"/>, <see cref="Color"/>, <see cref="Size"/>. 
    /// <br/>See <see cref="BaseLibPinWithRequirementsPart"/> for other derived properties.
    /// </summary>
    /// <seealso cref="BaseLibPinWithRequirementsPart" />
    /// <seealso cref="ILibGraphicalPart" />
    public abstract class BaseLibSpecialComponent : BaseLibPinWithRequirementsPart, ILibGraphicalPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibSpecialComponent"/> class.
        /// </summary>
        /// <param name="specialComponent">The special component.</param>
        internal BaseLibSpecialComponent(SpecialComponentBase specialComponent) : base(specialComponent)
        {
            // Only the color value is taken from the entity's color property and wrapped in a new
            // ColorProperty.
            Color = new ColorProperty(specialComponent.Color.ValueHolder.Color);
            // Size is built from the entity's own size property, while a generic record supplies
            // it under the diameter key.
            Size = new LengthProperty(specialComponent.Size);
        }

        /// <summary>
        /// Gets the color of this <see cref="ILibGraphicalPart"/>.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public ColorProperty Color { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the size property.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public LengthProperty Size { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibSpecialComponent"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal BaseLibSpecialComponent(GenericPart part) : base(part)
        {
            // A generic record has no typed color member, so the color is read from the property
            // table's value holder.
            Color = new ColorProperty(part.Properties[FLEX_PROPERTY.COLOR].ValueHolder.Color);
            // For a generic record the size is taken from the diameter key, the key the entity
            // stores its size under.
            Size = new LengthProperty(part.Properties[FLEX_PROPERTY.DIAMETER]);
        }
    }
}
