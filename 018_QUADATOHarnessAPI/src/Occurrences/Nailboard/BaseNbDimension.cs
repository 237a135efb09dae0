using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a dimension in the 2D space (two-dimensional space). Dimensions help you show measurements of diagrams.
    /// </summary>
    public abstract class BaseNbDimension : BaseNbDrawableOccurrence, I2DDimension
    {
        /// <summary>
        /// Gets or sets dimension name.
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // Null is rejected here; the check runs before the name is stored.
                Validations.ValidateNonNullArguments(() => value);
                this.SetName(value);
            }
        }

        /// <summary>
        /// Gets the value of the dimension. The value is a distance between individual points that are described by the dimension base.
        /// </summary>
        public TextProperty Value => this.GetValue();

        /// <summary>
        /// Gets or sets a flag that defines if the displayed text is defined by the user.
        /// </summary>
        public BooleanProperty UserDefinedText
        {
            // Each read returns a new property object, so changing it has no effect until it is
            // assigned back.
            get => this.GetUserDefinedText();
            set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetUserDefinedText(value);
            }
        }

        /// <summary>
        /// Gets or sets the dimension text.
        /// </summary>
        public TextProperty Text
        {
            get => this.GetText();
            set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetText(value);
            }
        }

        /// <summary>
        /// Gets or sets dimension prefix.
        /// </summary>
        public TextProperty Prefix
        {
            get => this.GetPrefix();
            set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetPrefix(value);
            }
        }

        /// <summary>
        /// Gets or sets dimension suffix
        /// </summary>
        public TextProperty Suffix
        {
            get => this.GetSuffix();
            set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetSuffix(value);
            }
        }

        /// <summary>
        /// Gets or sets unit visibility in dimension text.
        /// </summary>
        public BooleanProperty ShowUnits
        {
            get => this.GetShowUnits();
            set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetShowUnits(value);
            }
        }

        /// <summary>
        /// Gets or sets font type of dimension text.
        /// </summary>
        public ApiFont Font
        {
            get => this.GetFont();
            // The setter is internal, so external callers can read the font but cannot replace it.
            internal set
            {
                Validations.ValidateNonNullArgument(() => value);
                this.SetFont(value);
            }
        }

        /// <summary>
        /// Gets or sets line pattern of the dimension.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => this.GetLinePattern();
            // Unlike the other setters, there is no null check here, so any null handling is left
            // to SetLinePattern.
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Gets or sets the dimension line width.
        /// </summary>
        public abstract LengthProperty LineThickness { get; set; }

        /// <summary>
        /// Gets or sets the dimension lines color.
        /// </summary>
        public abstract ColorProperty Color { get; set; }

        /// <summary>
        /// Gets or sets the term AvoidDisplayConfiguration.
        /// If property AvoidDisplayConfiguration is true then property IsInvalidated of the ProjectDisplayConfiguration is not changed.
        /// If property AvoidDisplayConfiguration is false then property IsInvalidated of the ProjectDisplayConfiguration is changed to true.
        /// </summary>
        public abstract BooleanProperty AvoidDisplayConfiguration { get; set; }

        /// <summary>
        /// Gets or sets dimension position.
        /// Dimension position is defined by a text (value) position that is displayed in a document.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // The position is the location of the displayed value text, not of the measured
            // points.
            get => this.GetPosition();
            set
            {
                // Null is rejected before SetPosition runs, so a failed assignment leaves the
                // position unchanged.
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dimension can be selected.
        /// </summary>
        public abstract BooleanProperty  Selectable{ get; set; }

        /// <summary>
        /// Internal, so dimensions can only be created from inside this assembly by ID.
        /// </summary>
        internal BaseNbDimension(string id) : base(id)
        {
        }
    }
}
