#region References

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using HpdLineStyle = QUADATO.Harness.MathLib.Styling.LineStyle;

#endregion

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Line style for drawing tables. The width is held in millimetres on the API side, while the
    /// internal style stores meters.
    /// </summary>
    public class ApiLineStyle : IEquatable<ApiLineStyle>
    {
        /// <summary>
        /// Width of a line.
        /// </summary>
        public LengthProperty LineWidth
        {
            get => _lineWidth;

            set
            {
                if (value == _lineWidth)
                    return;

                // The width is converted in place, so the caller's LengthProperty object is
                // changed as well.
                value.Convert(Unit.Millimeter);

                _lineWidth = value;

                // Raises the event with the name "LineWidth", through CallerMemberName.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pattern of a line.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;

            set
            {
                if (value == _linePattern)
                    return;

                _linePattern = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Color of a line.
        /// </summary>
        public ColorProperty LineColor
        {
            get => _lineColor;

            set
            {
                if (value == _lineColor)
                    return;

                _lineColor = value;

                OnPropertyChanged();
            }
        }

        #region Instance constructors

        internal ApiLineStyle(LengthProperty width, ApiLinePattern linePattern, ColorProperty color)
        {
            _lineWidth = width;
            _linePattern = linePattern;
            _lineColor = color;
        }

        /// <summary>
        /// Copies the three references, so the copy shares its width and color objects with the
        /// source style.
        /// </summary>
        internal ApiLineStyle(ApiLineStyle style) : this(style.LineWidth, style.LinePattern, style.LineColor)
        {
        }

        /// <summary>
        /// Creates a new line style with default options.
        /// </summary>
        internal ApiLineStyle() : this(new LengthProperty((double)1, Unit.Millimeter), ApiLinePattern.NotSet,
            new ColorProperty(KnownColor.Black))
        {
        }

        /// <summary>
        /// Creates a new line style with options from the input graphical line style.
        /// </summary>
        /// <param name="style">Graphical line style.</param>
        internal ApiLineStyle(HpdLineStyle style) : this(new LengthProperty((double)style.Width, Unit.Meter),
            (QUADATO.Harness.API.Common.Enums.ApiLinePattern)style.Pattern, new ColorProperty(style.Color))
        {
            // The chained constructor has already set all three fields. This body replaces the
            // width with a millimetre value and rebuilds the other two. For example, 0.0005 m
            // becomes 0.5 mm.
            LengthProperty newLineWidth = new LengthProperty((double)style.Width, Unit.Meter);
            newLineWidth.Convert(Unit.Millimeter);
            _lineWidth = newLineWidth;

            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)style.Pattern;

            _lineColor = new ColorProperty(style.Color);
        }

        #endregion

        #region Auxiliary instance methods

        /// <summary>
        /// Converts to the internal style, which takes a float width in meters.
        /// </summary>
        internal HpdLineStyle ToHpdStyle()
        {
            // The shared width object is converted to meters and then back to millimetres, so it
            // is left in millimetres again. Anything that reads it between these two steps sees
            // meters. Example: 0.5 mm gives 0.0005f.
            LineWidth.Convert(Unit.Meter);
            float lineWidth = (float) LineWidth.Value;
            LineWidth.Convert(Unit.Millimeter);

            return new HpdLineStyle(lineWidth,
            (QUADATO.Harness.MathLib.Styling.LPattern)LinePattern, new MathLib.Styling.FlexColor((Color) LineColor.Value));
        }

        #endregion

        #region Auxiliary instance properties

        private LengthProperty _lineWidth;
        private ApiLinePattern _linePattern;
        private ColorProperty _lineColor;

        #endregion

        #region Events

        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke the Changed event; called whenever a property changes.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Interface methods

        /// <summary>
        /// Returns true if the given instance is equal to the current instance in the entries that are writable by the user.
        /// </summary>
        /// <param name="comparedStyle">Line style to compare with.</param>
        public bool Equals(ApiLineStyle comparedStyle)
        {
            // The equality checks use ==, which compares the width and color objects by reference
            // unless their types define their own operator.
            if (comparedStyle == null) return false;

            return LineWidth == comparedStyle.LineWidth &&
                   LinePattern == comparedStyle.LinePattern &&
                   LineColor == comparedStyle.LineColor;
        }

        #endregion
    }
}
