/*
 * Extends the base text style with an anchor location and a line spacing. HelperFunctions
 * translates the location to and from the internal horizontal and vertical pair. The spacing is
 * carried as a DecimalProperty and written back as a float, so both values are taken from and
 * written back to the TextStyle instead of being fixed.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing;


namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Style of text with location option
    /// </summary>
    public class ApiTextStyleLocation : ApiTextStyleBase
    {
        internal ApiHorizontalVerticalAlignment _location;
        internal DecimalProperty _spacing;

        /// <summary>
        /// Text location from anchor point
        /// </summary>
        public ApiHorizontalVerticalAlignment Location
        {
            get => _location;
            set
            {
                if (value == _location) return;
                _location = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Line spacing
        /// </summary>
        public virtual DecimalProperty Spacing
        {
            get => _spacing;
            set
            {
                if (value == _spacing) return;
                _spacing = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc/>
        public override bool Equals(ApiTextStyleBase comparedStyle)
        {
            // For a compared style of another type, both `as` casts give null, so Location and
            // Spacing are compared against null.
            return base.Equals(comparedStyle) &&
                Location == (comparedStyle as ApiTextStyleLocation)?.Location &&
                Spacing == (comparedStyle as ApiTextStyleLocation)?.Spacing;
        }

        internal ApiTextStyleLocation(ApiTextStyleLocation style) : base(style)
        {
            _location = style._location;
            _spacing = style._spacing;
        }

        /// <summary>
        /// Leaves location and spacing at their field defaults; only font and color are set, by the
        /// base default constructor.
        /// </summary>
        internal ApiTextStyleLocation()
        {
        }

        internal ApiTextStyleLocation(TextStyle style) : base(style)
        {
            _location = HelperFunctions.MapHpDLocation(new FlexLocation(style.HLocation, style.VLocation));
            _spacing = new DecimalProperty(style.Spacing.Spacing);
        }

        internal override TextStyle ToHpdStyle()
        {
            return new TextStyle(HelperFunctions.MapApiAlignment(_location),
                Font.ToHpd(),
                new FlexColor((Color)Color.Value),
                new FlexSpacing((float)_spacing.Value));
        }
    }
}
