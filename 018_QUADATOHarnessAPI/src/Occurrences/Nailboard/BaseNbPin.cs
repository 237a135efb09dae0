#region Imports

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;

#endregion

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Base class for nailboard pin
    /// </summary>
    public abstract class BaseNbPin : BaseNbDrawableOccurrence
    {
        /// <summary>
        /// Gets or sets the line pattern of the line of the drawing symbol.
        /// </summary>
        public abstract ApiLinePattern LinePattern
        {
            // Implementations decide how the pattern maps onto the drawn pin line.
            get; set;
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public abstract LengthProperty LineThickness
        {
            // The thickness is expressed as a length property rather than a raw number.
            get; set;
        }

        /// <summary>
        /// Gets or sets the color of the pin.
        /// </summary>
        public abstract ColorProperty Color
        {
            // Setting the colour is left to each concrete pin type.
            get; set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal BaseNbPin(string id) : base(id)
        {
        }
    }
}
