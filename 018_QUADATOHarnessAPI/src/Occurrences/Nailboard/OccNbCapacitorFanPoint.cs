using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Type representing capacitor fan occurrences in the nail board, that act as cable connection points.
    /// </summary>
    public class OccNbCapacitorFanPoint : OccNbCapacitor, IOccNbConnectorPoint, IFanPoint
    {
        internal OccNbCapacitorFanPoint(string id) : base(id)
        {

        }
        /// <summary>
        /// Gets or sets the Special Components font style associated with the 2D Fan symbol.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // Each get returns a new font object with its own change handler, so edits made on
                // that object write back through the internal setter.
                var font = Extensions.GetFanSpecialComponentFont(this);
                if (font != null)
                {
                    // The handler reassigns the whole font whenever any property of it changes.
                    font.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                }
                return font;
            }
            internal set
            {
                // A null value is refused before the font is stored.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Extensions.SetFanSpecialComponentFont(this, value);
            }
        }
        /// <summary>
        /// Gets or sets the fan point properties.
        /// </summary>
        public FanPointProperties Fan
        {
            get
            {
                // As with Font, the returned settings object pushes every property change back
                // through the internal setter.
                var fan = Extensions.GetFanPointProperties(this);
                if (fan != null)
                {
                    fan.PropertyChanged += (sender, e) => Fan = sender as FanPointProperties;
                }
                return fan;
            }
            internal set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                // Stores the complete set of fan settings in one call.
                Extensions.SetFanPointProperties(this, value);
            }
        }
    }
}
