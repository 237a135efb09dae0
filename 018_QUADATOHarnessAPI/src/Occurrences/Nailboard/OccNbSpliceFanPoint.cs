/*
 * Gives a splice fan point its font and its fan settings, both of which are read and written
 * through Extensions helpers. Each getter returns a fresh object and attaches a handler to it, so
 * a change on that object writes the whole object back through the internal setter.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents Fan Point object.
    /// </summary>
    public class OccNbSpliceFanPoint : OccNbSplice, IFanPoint
    {
        /// <summary>
        /// Gets or sets Font
        /// </summary>
        public ApiFont Font
        {
            get
            {
                ApiFont value = Extensions.GetFanSpecialComponentFont(this);
                if (value != null)
                {
                    // A new handler is attached to every returned font, so any property change on
                    // it stores the complete font again.
                    value.PropertyChanged += (sender, e) =>
                    {
                        Font = sender as ApiFont;
                    };
                }
                return value;
            }
            internal set
            {
                // Null is rejected before anything is stored.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Extensions.SetFanSpecialComponentFont(this, value);
            }
        }

        /// <summary>
        /// Gets or sets Fan
        /// </summary>
        public FanPointProperties Fan
        {
            get
            {
                FanPointProperties value = Extensions.GetFanPointProperties(this);
                if (value != null)
                {
                    // A change to any property of the returned settings object writes the whole
                    // object back through the Fan setter.
                    value.PropertyChanged += (sender, e) =>
                    {
                        Fan = sender as FanPointProperties;
                    };
                }
                return value;
            }
            internal set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                // Stores the complete settings object through the Extensions helper.
                Extensions.SetFanPointProperties(this, value);
            }
        }

        internal OccNbSpliceFanPoint(string id) : base(id)
        {
        }
    }
}
