using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Cable"/> library object.
    /// <br/>Derived properties included in the <see cref="LibCable"/> class are: 
    /// <see cref="FixedLength"/>, <see cref="OutsideDiameter"/> and <see cref="MinimalBendingRadiusFactor"/>.
    /// <br/>See <see cref="BaseLibCable"/> for other derived properties.
    /// </summary>
    /// <seealso cref="BaseLibCable" />
    public class LibCable : BaseLibCable
    {
        /// <summary>
        /// This field holds the fixed length captured when the cable is built from a loaded entity,
        /// and it is returned without reloading.
        /// </summary>
        private readonly LengthProperty _fixedLength;
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCable"/> class.
        /// </summary>
        /// <param name="cable">The cable.</param>
        internal LibCable(Cable cable) : base(cable)
        {
            // The fixed length is cached at construction because the entity is already loaded on
            // this path.
            _fixedLength = GetFixedLength(cable);
            OutsideDiameter = new LengthProperty(cable.OutsideDiameter);
            // Only the value holder of the minimum bend radius is used, because the factor has no
            // unit.
            MinimalBendingRadiusFactor = new DecimalProperty(cable.MinBendRadius.ValueHolder);
        }
        
        /// <summary>
        /// Fix length property stored in the part catalog.
        /// <br/> It's fixed lenght isn't recalculated when this cable is routed.
        /// </summary>
        /// <value>
        /// The fixed length.
        /// </value>
        public LengthProperty FixedLength 
        { 
            // The getter either returns the cached value or loads the full entity each time it is
            // called.
            get
            {
                // The cached value is used only when the instance was built from a fully loaded
                // entity.
                if (_libEntityLoaded)
                {
                    return _fixedLength;
                }

                // This path loads the library entity on every access and does not cache the
                // result.
                var cable = CreateLibEntity();
                return GetFixedLength(cable);
            }
        }

        //---------------------------------------------------------------------
        private LengthProperty GetFixedLength(CableBase cable)
        {
            // A missing fixed length is reported as a zero length instead of null.
            if (cable.FixedLength != null)
            {
                return new LengthProperty(cable.FixedLength.ValueHolder);
            }
            // The fallback is a LengthProperty built from the text "0", so callers always receive
            // a non-null value.
            return new LengthProperty("0");
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the outside diameter of the cable.
        /// </summary>
        /// <value>
        /// The outside diameter.
        /// </value>
        public LengthProperty OutsideDiameter { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the minimal bending radius factor already complemented with the outside diameter.
        /// </summary>
        /// <value>
        /// The minimal bending radius factor.
        /// </value>
        public DecimalProperty MinimalBendingRadiusFactor { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCable"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCable(GenericPart part) : base(part)
        {
            // For a generic record the outside diameter is read from the outer diameter key.
            OutsideDiameter = new LengthProperty(part.Properties[FLEX_PROPERTY.OUTSIDE_DIAMETER]);
            // The bending radius factor maps to the minimum bending radius key, keeping only its
            // value holder.
            MinimalBendingRadiusFactor = new DecimalProperty(part.Properties[FLEX_PROPERTY.BEND_RADIUS].ValueHolder);
        }
    }
}
