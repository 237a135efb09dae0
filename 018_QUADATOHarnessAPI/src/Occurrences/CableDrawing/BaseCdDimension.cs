using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Base CableDrawing dimension class.
    /// </summary>
    public abstract class BaseCdDimension : BaseCdDrawableOccurrence, I2DDimensionWithLines
    {
        #region Abstract/virtual properties members

        /// <summary>
        /// Abstract so each concrete dimension supplies its own storage for selectability,
        /// thickness, color, orientation and pattern.
        /// </summary>
        public abstract BooleanProperty Selectable { get; set; } 

        public abstract LengthProperty LineThickness { get; set; }

        public abstract ColorProperty Color { get; set; }

        public abstract BooleanProperty AvoidDisplayConfiguration { get; set; }

        public abstract ApiDimensionOrientation Orientation { get; set; }
        
        public abstract ApiLinePattern LinePattern { get; set; } 
        #endregion

        /// <summary>
        /// Internal so plug-ins can only get dimensions from the API, never build one from an ID
        /// they choose.
        /// </summary>
        internal BaseCdDimension(string id)
            : base(id)
        {

        }

        #region IOccCDimension members

        /// <summary>
        /// Value specified for the dimension line.
        /// </summary>
        public TextProperty Value => Occ2DDimensionExtension.GetValue(this);

        /// <summary>
        /// Specifies if value is specified manually by user or automatically.
        /// </summary>
        public BooleanProperty UserDefinedText
        {
            // Reads through the shared dimension extension, so every dimension type resolves the
            // flag the same way.
            get => Occ2DDimensionExtension.GetUserDefinedText(this);
            set
            {
                // A null value is rejected before anything reaches the underlying dimension.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetUserDefinedText(this, value);
            }
        }

        /// <summary>
        /// Value of the dimension line when UserDefinedText is true.
        /// </summary>
        public TextProperty Text
        {
            // This text is the displayed value only while UserDefinedText is true; otherwise Value
            // is used.
            get => Occ2DDimensionExtension.GetText(this);
            set
            {
                // Setting the text does not turn on UserDefinedText by itself; both must be set
                // for manual text to show.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetText(this, value);
            }
        }

        /// <summary>
        /// Prefix for the dimension line <see cref="Value"/>.
        /// </summary>
        public TextProperty Prefix
        {
            get => Occ2DDimensionExtension.GetPrefix(this);
            set
            {
                // Null is rejected; to remove a prefix, pass a property holding an empty text
                // rather than null.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetPrefix(this, value);
            }
        }

        /// <summary>
        /// Suffix for the dimension line <see cref="Value"/>.
        /// </summary>
        public TextProperty Suffix
        {
            get => Occ2DDimensionExtension.GetSuffix(this);
            set
            {
                // Null is rejected; to remove a suffix, pass a property holding an empty text
                // rather than null.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetSuffix(this, value);
            }
        }

        /// <summary>
        /// Specifies if units are shown in the value of the dimension line.
        /// </summary>
        public BooleanProperty ShowUnits
        {
            get => Occ2DDimensionExtension.GetShowUnits(this);
            set
            {
                // Null is rejected here as for the text properties.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetShowUnits(this, value);
            }
        }

        /// <summary>
        /// Specifies if lines are shown that indicate the exact location where the DimensionLine relates to.
        /// </summary>
        public BooleanProperty ShowLines
        {
            get => Occ2DDimensionExtension.GetShowLines(this);
            set
            {
                // Null is rejected here as for the text properties.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetShowLines(this, value);
            }
        }

        /// <summary>
        /// Specifies font properties of the dimension line.
        /// </summary>
        public ApiFont Font
        {
            get => Occ2DDimensionExtension.GetFont(this);
            // The setter is internal, so plug-ins can read the font but cannot replace it through
            // this property.
            internal set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                Occ2DDimensionExtension.SetFont(this, value);
            }
        }
        #endregion

        #region I2DTranslatable members
        /// <summary>
        /// Defines the transformation of the drawing.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                // Uses the plural validator with an object array because the position is a generic
                // transform, not one property type.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        #endregion
    }
}
