/*
 * Adds a horizontal text alignment to the base font-and-color style. The alignment is read from an
 * internal TextStyle's horizontal location and written back in ToHpdStyle, where the vertical
 * location is always middle-baseline and the spacing is always 1.25.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing;


namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Style of text with horizontal alignment
    /// </summary>
    public class ApiTextStyleAlignment : ApiTextStyleBase
    {
        internal ApiTextAlignment _horizontalAlign;

        /// <summary>
        /// Text horizontal alignment
        /// </summary>
        public ApiTextAlignment HorizontalAlignment
        {
            get => _horizontalAlign;
            set
            {
                if (value == _horizontalAlign) return;
                _horizontalAlign = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc/>
        public override bool Equals(ApiTextStyleBase comparedStyle)
        {
            // A compared style that is not an ApiTextStyleAlignment gives null on the right, so
            // the result is false even when font and color match.
            return base.Equals(comparedStyle) && HorizontalAlignment == (comparedStyle as ApiTextStyleAlignment)?.HorizontalAlignment;
        }

        internal ApiTextStyleAlignment(ApiTextStyleAlignment style) : base(style)
        {
            _horizontalAlign = style._horizontalAlign;
        }

        internal ApiTextStyleAlignment()
        {

        }

        internal ApiTextStyleAlignment(TextStyle style) : base(style)
        {
            _horizontalAlign = (QUADATO.Harness.API.Common.Enums.ApiTextAlignment)style.HLocation;
        }

        internal override TextStyle ToHpdStyle()
        {
            // The vertical location and spacing of a source TextStyle are not kept: a style with
            // spacing 2 that is converted to this type and back comes out with 1.25.
            return new TextStyle(new FlexLocation((QUADATO.Harness.MathLib.Styling.TxtHLocation)_horizontalAlign, TxtVLocation.MiddleBaseline),
                Font.ToHpd(),
                new FlexColor((Color)Color.Value),
                new FlexSpacing(1.25f));
        }
    }
}
