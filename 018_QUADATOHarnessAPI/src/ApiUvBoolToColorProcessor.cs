using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.UvProcessors;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Converts <see langword="bool"/> to <see langword="Color"/> based on a criteria.    
    /// </summary>
    public class ApiUvBoolToColorProcessor : ApiUvProcessor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiUvBoolToColorProcessor"/> class.
        /// </summary>
        public ApiUvBoolToColorProcessor(Color falseColor, Color trueColor) : base()
        {            
            // The constructor writes the fields directly, so it raises no change notifications.
            _falseColor = falseColor;
            _trueColor = trueColor;
        }

        /// <summary>
        /// Core FlexColor values are converted through ColorProperty so they arrive as
        /// System.Drawing.Color; the cast throws if Value holds any other type.
        /// </summary>
        internal ApiUvBoolToColorProcessor(FlexColor falseColor, FlexColor trueColor)
        {
            _falseColor = (Color)new ColorProperty(falseColor).Value;
            _trueColor = (Color)new ColorProperty(trueColor).Value;
        }

        Color _falseColor;
        /// <summary>
        /// <see langword="Color"/> returned when the input is <see langword="false"/>
        /// </summary>        
        public Color FalseColor
        {
            get => _falseColor;
            set
            {
                _falseColor = value;
                OnPropertyChanged();
            }
        }

        Color _trueColor;
        /// <summary>
        /// <see langword="Color"/> returned when the input is <see langword="true"/>
        /// </summary>        
        public Color TrueColor
        {
            get => _trueColor;
            set
            {
                _trueColor = value;
                OnPropertyChanged();
            }
        }

        internal override Type InputType => typeof(bool);

        internal override Type OutputType => typeof(Color);

        /// <summary>
        /// A new core converter is built on each call, holding the current false and true colours.
        /// </summary>
        internal override UvProcessor ToHarnessProcessor()
        {
            var hpdEntity = new UvBoolToColorProcessor();
            hpdEntity.FalseColor = new FlexColor(FalseColor);
            hpdEntity.TrueColor = new FlexColor(TrueColor);
            return hpdEntity;
        }
    }    
}
