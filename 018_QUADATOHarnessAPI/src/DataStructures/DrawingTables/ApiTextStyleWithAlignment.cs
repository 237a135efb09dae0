using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Represents a text style with alignment
    /// </summary>
    public class ApiTextStyleWithAlignment : ApiTextStyle
    {
        /// <summary>
        /// Represents alignment of the text in the cell in horizontal direction
        /// </summary>
        public override ApiTextHorizontalAlign HorizontalAlignment
        {
            // This getter reads the same field that the base class fills in its constructor.
            get => _horizontalAlign;
            set
            {
                // Setting the current value again returns early, so no change event is raised.
                if (value == _horizontalAlign) 
                    return;
                _horizontalAlign = value;

                // Subscribers are notified under the name HorizontalAlignment.
                OnPropertyChanged(nameof(HorizontalAlignment));
            }
        }

        ///<summary>
        /// Represents alignment of the text in the cell in vertical direction
        ///</summary>
        public override ApiTextVerticalAlign VerticalAlignment
        {
            get => _verticalAlign;
            set
            {
                // An unchanged vertical alignment raises no change event.
                if (value == _verticalAlign)
                    return;
                _verticalAlign = value;
                OnPropertyChanged(nameof(VerticalAlignment));
            }
        }

        /// <summary>
        /// Represents text spacing
        /// </summary>
        public override DecimalProperty Spacing
        {
            get => _spacing;
            set
            {
                // The values are compared with ==, so assigning an equal spacing raises no change
                // event.
                if (value == _spacing)
                    return;
                _spacing = value;
                OnPropertyChanged(nameof(Spacing));
            }
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyleWithAlignment"/>
        /// </summary>
        /// <param name="style"><see cref="ApiTextStyle"/> - style</param>
        internal ApiTextStyleWithAlignment(ApiTextStyle style) :
            base(style)
        {
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyleWithAlignment"/>
        /// </summary>
        internal ApiTextStyleWithAlignment() :
            base()
        {
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyleWithAlignment" />.
        /// </summary>
        /// <param name="style"><see cref="TextStyle" /> - style.</param>
        internal ApiTextStyleWithAlignment(TextStyle style) :
            base(style)
        {
        }
    }
}
