using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// This library object is used to cover <see cref="LibConnector"/>'s cavities where a wire or a cable do not appear.
    /// <br/>Derived properties included in this <see cref="LibCavityPlug"/> class are: 
    /// <see cref="CavitySize"/>, in addition to others 
    /// defined in <see cref="CountableLibraryPart"/> class.
    /// </summary>
    /// <seealso cref="CountableLibraryPart" />
    public class LibCavityPlug : CountableLibraryPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCavityPlug"/> class.
        /// </summary>
        /// <param name="plug">The plug.</param>
        internal LibCavityPlug(Core.LibEntities.CavityPlug plug) : base(plug)
        {
            // The entity member Cavity_size gives the cavity size this plug fits.
            CavitySize = new LengthProperty(plug.Cavity_size);
        }

        /// <summary>
        /// Size of the cavity where this plug can be applied.
        /// </summary>
        /// <value>
        /// The size of the cavity.
        /// </value>
        public LengthProperty CavitySize { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCavityPlug"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCavityPlug(GenericPart part) : base(part)
        {
            // For a generic record the cavity size maps to the cavity size key.
            CavitySize = new LengthProperty(part.Properties[FLEX_PROPERTY.CAVITY_SIZE]);
        }
    }
}
