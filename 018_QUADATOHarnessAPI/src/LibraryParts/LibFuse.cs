using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents an <see cref="Fuse"/> library object.
    /// <br/>Derived properties included in the <see cref="LibFuse"/> class are: 
    /// <see cref="TimeToRespond"/> and <see cref="RatedCurrent"/>. 
    /// <br/>See <see cref="BaseLibSpecialComponent"/> for other derived properties.
    /// </summary>
    /// <seealso cref="BaseLibSpecialComponent" />
    /// <seealso cref="Fuse" />
    public class LibFuse : BaseLibSpecialComponent
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibFuse"/> class.
        /// </summary>
        /// <param name="fuse">The fuse.</param>
        internal LibFuse(Fuse fuse) : base(fuse)
        {
            // The response time and the rated current come from the fuse entity after the base
            // color and size have been set.
            TimeToRespond = new TimeProperty(fuse.TimeToRespond);
            RatedCurrent = new CurrentProperty(fuse.RatedCurrent);
        }

        /// <summary>
        /// Gets the time to respond.
        /// </summary>
        /// <value>
        /// The time to respond.
        /// </value>
        public TimeProperty TimeToRespond { get; private set; }
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the rated current.
        /// </summary>
        /// <value>
        /// The rated current.
        /// </value>
        public CurrentProperty RatedCurrent { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibFuse"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibFuse(GenericPart part) : base(part)
        {
            // For a generic record the time to respond maps to the required response time key.
            TimeToRespond = new TimeProperty(part.Properties[FLEX_PROPERTY.TIME_TO_RESPOND]);
            // The rated current maps to the rated current key.
            RatedCurrent = new CurrentProperty(part.Properties[FLEX_PROPERTY.MAX_CURRENT]);
        }
    }
}
