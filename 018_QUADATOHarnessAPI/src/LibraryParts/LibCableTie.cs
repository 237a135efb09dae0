using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Tie"/> library object.
    /// <br/>Derived properties included in the <see cref="LibCableTie"/> class are: 
    /// <see cref="CableTieWidth"/>, <see cref="MaximalBundleDiameter"/> and <see cref="Color"/>. 
    /// <br/>See <see cref="CountableLibraryPart"/> for other derived properties.
    /// </summary>
    /// <seealso cref="CountableLibraryPart" />
    /// <seealso cref="Tie" />
    public class LibCableTie : CountableLibraryPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCableTie"/> class.
        /// </summary>
        /// <param name="tie">The tie.</param>
        internal LibCableTie(Tie tie) : base(tie)
        {
            // The tie width and the largest bundle it can close are read from the tie entity as
            // lengths.
            CableTieWidth = new LengthProperty(tie.Width);
            MaximalBundleDiameter = new LengthProperty(tie.MaxBundleDiameter);
            // Only the color value is wrapped, the same as for special components.
            Color = new ColorProperty(tie.Color.ValueHolder.Color);
        }

        /// <summary>
        /// Gets the cable tie's width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public LengthProperty CableTieWidth { get; private set; }
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the maximal bundle diameter which this cable tie can close.
        /// </summary>
        /// <value>
        /// The maximal bundle diameter.
        /// </value>
        public LengthProperty MaximalBundleDiameter { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the color of the part, it's rendered only when <see cref="BaseLibraryPart.PartType"/> is Detailed.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public ColorProperty Color { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCableTie"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCableTie(GenericPart part) : base(part)
        {
            // For a generic record the tie width is read from the width key.
            CableTieWidth = new LengthProperty(part.Properties[FLEX_PROPERTY.WIDTH]);
            // The maximum bundle diameter is stored under the outer diameter key of the generic
            // record.
            MaximalBundleDiameter = new LengthProperty(part.Properties[FLEX_PROPERTY.OUTSIDE_DIAMETER]);
            // The color is read from the color key's value holder.
            Color = new ColorProperty(part.Properties[FLEX_PROPERTY.COLOR].ValueHolder.Color);
        }
    }
}
