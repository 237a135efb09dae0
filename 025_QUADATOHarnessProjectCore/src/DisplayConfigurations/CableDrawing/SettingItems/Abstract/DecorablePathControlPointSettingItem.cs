using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract
{
    /// <summary>
    /// A decoration item managing the look of a control point (decorator).
    /// </summary>
    [ApiClass(ApiName = "BaseCdSpecialComponentSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    public abstract class DecorablePathControlPointSettingItem : DecorableSettingsItem
    {
        #region fields

        /// <summary>
        /// store the color
        /// </summary>
        [Serialized("color")]
        protected FlexColor _color;

        /// <summary>
        /// store the show drawing property
        /// </summary>
        [Serialized("showDrawing")]
        protected bool _showDrawing;

        /// <summary>
        /// store the show symbol property
        /// </summary>
        [Serialized("showSymbol")]
        protected bool _showSymbol;

        /// <summary>
        /// Pattern
        /// </summary>
        [Serialized("pattern")]
        protected LPattern _pattern;

        /// <summary>
        /// Line width.
        /// </summary>
        [Serialized("lineWidth")]
        protected ValueHolder _lineWidth;

        #endregion fields

        #region properties

        /// <summary>Gets or sets the value <see cref="QUADATO.Harness.MathLib.Styling.LPattern"/> for the "Line pattern".</summary>
        [ApiPropertyAttribute(ApiName = "LinePattern", PropertyType = "ApiLinePattern", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/LinePattern/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcStyleSet")]
        public LPattern Pattern
        {
            // The pattern is a value stored as is; no other state depends on it, so any value is
            // accepted.
            get { return _pattern; }
            set { _pattern = value; }
        }

        /// <summary>Gets or sets the line thickness on this <see cref="QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem"/>.</summary>
        [ApiPropertyAttribute(ApiName = "LineThickness", PropertyType = "LengthProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/LineThickness/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder LineWidth
        {
            // The holder is kept by reference, so a caller changing the returned instance changes
            // this item's width too; CloneMe copies it through Clone for that reason.
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        /// <summary>
        /// Gets and sets the color of the setting item
        /// </summary>
        [ApiPropertyAttribute(ApiName = "Color", PropertyType = "ColorProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/Color/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcStyleSet")]
        public virtual FlexColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Gets or sets an indicator of displaying the drawing representation of the control point.
        /// </summary>
        [Editable(Name = "pgnShowDrawing", Category = "pgcStyleSet")]
        [ForceRefresh]
        public bool ShowDrawing
        {
            get { return _showDrawing; }
            // The two flags are kept so that at least one is true: switching the drawing off
            // forces the symbol on, so a control point never ends up with nothing shown.
            set
            {
                _showDrawing = value;
                // Setting true leaves the symbol flag untouched, so both representations may be
                // shown at once.
                if (value == false) _showSymbol = true;
            }
        }

        /// <summary>
        /// Gets or sets an indicator of displaying the symbolic representation of the control point.
        /// </summary>
        [Editable(Name = "pgnShowSymbol", Category = "pgcStyleSet")]
        [ForceRefresh]
        public bool ShowSymbol
        {
            get { return _showSymbol; }
            set
            {
                // Mirror of ShowDrawing: hiding the symbol forces the drawing on, keeping at least
                // one representation visible.
                _showSymbol = value;
                if (value == false) _showDrawing = true;
            }
        }

        #endregion properties

        #region constructors

        /// <summary>
        /// Parameterless contructor.
        /// </summary>
        public DecorablePathControlPointSettingItem()
        {
        }

        #endregion constructors

        /// <summary>
        /// Gets the type of the decoration, this decoration item represents.
        /// </summary>
        public override Type DecorationContextType
        {
            // Ties these settings to cable drawing control point occurrences; the decoration
            // engine matches items to objects by this type.
            get { return typeof(OccCControlPoint); }
        }

        /// <summary>
        /// Initializes possible content
        /// </summary>
        public override void Init()
        {
            // Base initialization runs first so the defaults below are not overwritten by it.
            base.Init();

            _color = FlexColor.Black;
            // Defaults show only the symbol, which satisfies the rule that at least one of the two
            // flags is set.
            _showSymbol = true;
            _showDrawing = false;
            _pattern = LPattern.Solid;
            // The width is expressed in the current default length unit, so the stored number
            // depends on unit settings at the time Init runs.
            _lineWidth = new ValueHolder(DefLineWidth, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        /// <inheritdoc/>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // A target of another type gets only the base class's copy; the fields here are
            // skipped without error.
            if (item is DecorablePathControlPointSettingItem)
            {
                DecorablePathControlPointSettingItem sI = item as DecorablePathControlPointSettingItem;

                // The width holder is cloned so the copy and this item do not share one mutable
                // instance; the other fields are values and are assigned directly.
                sI._lineWidth = _lineWidth.Clone();
                sI._pattern = _pattern;
                sI._color = _color;
                // Fields are written directly rather than through the properties, so the setters'
                // show-drawing and show-symbol coupling is not applied and both flags are copied
                // exactly.
                sI._showDrawing = _showDrawing;
                sI._showSymbol = _showSymbol;
            }

            // The base copy runs after the fields here, and its result is what the caller
            // receives.
            return base.CloneMe(item);
        }
    }
}
