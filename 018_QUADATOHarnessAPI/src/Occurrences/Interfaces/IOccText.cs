/*
 * A movable 2D text object whose content, font, alignment, horizontal and vertical location,
 * scale, angle and line spacing can all be set.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccText : I2DGeometricObjectBase, I2DTranslatable
    {
        TextProperty Text { get; set; }
        ApiFont Font { get; set; }
        Common.Enums.ApiTextAlignment Alignment { get; set; }
        Common.Enums.ApiTextHorizontalLocation HorizontalLocation { get; set; }
        Common.Enums.ApiTextVerticalLocation VerticalLocation { get; set; }
        /// <summary>
        /// Scale and LineSpacing are plain decimal wrappers, while TextAngle is an AngleProperty.
        /// </summary>
        DecimalProperty Scale { get; set; }
        AngleProperty TextAngle { get; set; }
        DecimalProperty LineSpacing { get; set; }
    }
}
