using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// This library object can be used to cover <see cref="LibConnector"/>'s cavities.
    /// <br/>Derived properties included in this <see cref="LibCavitySeal"/> class are: 
    /// <see cref="CavitySize"/> and <see cref="Diameter"/>, in addition to others 
    /// defined in <see cref="BaseLibSeal"/>.
    /// </summary>
    /// <seealso cref="BaseLibSeal" />
    public class LibCavitySeal : BaseLibSeal
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCavitySeal"/> class.
        /// </summary>
        /// <param name="seal">The seal.</param>
        internal LibCavitySeal(Core.LibEntities.CavitySeal seal) : base(seal)
        {
            // The cavity size and the diameter come from the seal entity after the base seal
            // values have been set.
            CavitySize = new LengthProperty(seal.Cavity_size);
            // The entity member is named Diameters, and it is exposed here as a single
            // LengthProperty.
            Diameter = new LengthProperty(seal.Diameters);
        }

        /// <summary>
        /// Size of the cavity where this seal can be applied.
        /// </summary>
        /// <value>
        /// The size of the cavity.
        /// </value>
        public LengthProperty CavitySize { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the minimal diameter of the seal which can be applied.
        /// </summary>
        /// <value>
        /// The diameter.
        /// </value>
        public LengthProperty Diameter{ get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCavitySeal"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCavitySeal(GenericPart part) : base(part)
        {
            // For a generic record the cavity size is read from the cavity size key.
            CavitySize = new LengthProperty(part.Properties[FLEX_PROPERTY.CAVITY_SIZE]);
            // For a generic record the seal diameter is read from the diameter key.
            Diameter = new LengthProperty(part.Properties[FLEX_PROPERTY.DIAMETER]);
        }
    }
}
