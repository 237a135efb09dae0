using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="BraidedSleeve"/> library object.
    /// <br/>Derived properties included in the <see cref="LibBraidedSleeve"/> class are: 
    /// <see cref="Diameter"/>, <see cref="KnittedDensity"/>, <see cref="BraidCrossing"/> and <see cref="LengthCorrection"/>. 
    /// <br/>See <see cref="LibSurfaceProtection"/> for other derived properties.
    /// </summary>
    /// <seealso cref="LibSurfaceProtection" />
    /// <seealso cref="BraidedSleeve" />
    public class LibBraidedSleeve : LibSurfaceProtection
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibBraidedSleeve"/> class.
        /// </summary>
        /// <param name="braidedSleeve">The woven hose.</param>
        internal LibBraidedSleeve(BraidedSleeve braidedSleeve) : base(braidedSleeve)
        {
            // The base surface-protection constructor runs first, and then the four braid-specific
            // values are read from the sleeve entity.
            Diameter = new LengthProperty(braidedSleeve.Diameter);
            // The entity calls this value Density, and it is exposed here as KnittedDensity, a
            // percentage.
            KnittedDensity = new PercentProperty(braidedSleeve.Density);
            // The braid crossing is a plain number with no unit, so only its value holder is
            // passed on.
            BraidCrossing = new DecimalProperty(braidedSleeve.Crossing.ValueHolder);
            // The length correction is a percentage that allows for length lost to bundling.
            LengthCorrection = new PercentProperty(braidedSleeve.LengthCorrection);
        }

        /// <summary>
        /// Gets the diameter of the whole braided sleeve.
        /// </summary>
        /// <value>
        /// The diameter.
        /// </value>
        public LengthProperty Diameter { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the density of braid.
        /// </summary>
        /// <value>
        /// The knitted density.
        /// </value>
        public PercentProperty KnittedDensity { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the braid crossing.
        /// </summary>
        /// <value>
        /// The braid crossing.
        /// </value>
        public DecimalProperty BraidCrossing { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the length correction due to bundling effect in the production.
        /// </summary>
        /// <value>
        /// The length correction.
        /// </value>
        public PercentProperty LengthCorrection { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibBraidedSleeve"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibBraidedSleeve(GenericPart part) : base(part)
        {
            // For a generic record the sleeve diameter is stored under the diameter key, as it is
            // for other round parts in this set.
            Diameter = new LengthProperty(part.Properties[FLEX_PROPERTY.DIAMETER]);
            // The knitted density maps to the braid density key.
            KnittedDensity = new PercentProperty(part.Properties[FLEX_PROPERTY.KNITTED_DENSITY]);
            // Only the value holder of the crossing is used, matching the unit-less
            // DecimalProperty.
            BraidCrossing = new DecimalProperty(part.Properties[FLEX_PROPERTY.CROSSING].ValueHolder);
            // The length correction maps to the length correction key as a percentage.
            LengthCorrection = new PercentProperty(part.Properties[FLEX_PROPERTY.LENGTH_CORRECTION]);
        }
    }
}
