using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Flexible tubing library object is used to cover <see cref="LibCable"/>s to provide additional protection against mechanical damage, tube chafing or aesthetical reasons.
    /// <br/>Derived properties included in the <see cref="LibFlexibleTubing"/> class are: 
    /// <see cref="InsideDiameter"/>, <see cref="OutsideDiameter"/>, <see cref="MinimalBendingRadiusFactor"/> and <see cref="FillRatio"/>
    /// <br/>See <see cref="LibSurfaceProtection"/> for other derived properties.
    /// </summary>
    /// <seealso cref="LibSurfaceProtection" />
    /// <seealso cref="FlexTubing" />
    public class LibFlexibleTubing : LibSurfaceProtection
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibFlexibleTubing"/> class.
        /// </summary>
        /// <param name="flexTube">The flexible tube.</param>
        internal LibFlexibleTubing(FlexTubing flexTube) : base(flexTube)
        {
            // The inner and outer diameters are read from the tubing entity as lengths.
            InsideDiameter = new LengthProperty(flexTube.InnerDiameter);
            OutsideDiameter = new LengthProperty(flexTube.OuterDiameter);
            // The bend radius is a unit-less factor, so only its value holder is used.
            MinimalBendingRadiusFactor = new DecimalProperty(flexTube.BendRadius.ValueHolder);
            // The fill ratio is a percentage.
            FillRatio = new PercentProperty(flexTube.FillRatio);
        }
        /// <summary>
        /// Gets the length of the inner diameter.
        /// </summary>
        /// <value>
        /// The inner diameter.
        /// </value>
        public LengthProperty InsideDiameter { get; private set; }
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the outer diameter.
        /// </summary>
        /// <value>
        /// The outer diameter.
        /// </value>
        public LengthProperty OutsideDiameter { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the minimal bending radius factor.
        /// </summary>
        /// <value>
        /// The minimal bending radius factor.
        /// </value>
        public DecimalProperty MinimalBendingRadiusFactor { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the fill ratio.
        /// </summary>
        /// <value>
        /// The fill ratio.
        /// </value>
        public PercentProperty FillRatio  { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibFlexibleTubing"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibFlexibleTubing(GenericPart part) : base(part)
        {
            // For a generic record the inside diameter is read from the diameter key, while the
            // outside diameter has its own key.
            InsideDiameter = new LengthProperty(part.Properties[FLEX_PROPERTY.DIAMETER]);
            OutsideDiameter = new LengthProperty(part.Properties[FLEX_PROPERTY.OUTSIDE_DIAMETER]);
            // The bending radius factor maps to the minimum bending radius key, as for cables.
            MinimalBendingRadiusFactor = new DecimalProperty(part.Properties[FLEX_PROPERTY.BEND_RADIUS].ValueHolder);
            // The fill ratio maps to the fill ratio key.
            FillRatio = new PercentProperty(part.Properties[FLEX_PROPERTY.FILL_RATIO]);
        }
    }
}
