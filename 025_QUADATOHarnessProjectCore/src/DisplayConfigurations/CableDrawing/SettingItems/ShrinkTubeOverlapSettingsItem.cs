/*
 * Describes how a shrink tube overlap is drawn: whether an inner line is shown, inner and outer
 * offsets, line width and color, each persisted under a short key and exposed to the API and
 * property editor. Offsets and line width are ValueHolders copied on every get and set, so callers
 * never hold the stored instance. Init runs the base setup, gives both offsets the OFFSET property
 * default, shows the inner line, colors it black and sets a width of 0.00025 in the default length
 * unit. CloneMe copies all of this, plus a cloned decoration set, onto an existing item.
 */
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("shrinktubeoverlapsi")]
    [CodeGenAttributes.ApiClass(ApiName = "ShrinkTubeOverlapCdSetting", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
    public class ShrinkTubeOverlapSettingsItem : DecorableSettingsItem
    {
        #region SerializationProperties
        [SerializedAttribute(@"showInner")]
        protected bool _showInner;

        [SerializedAttribute(@"innerOff")]
        protected ValueHolder _innerOffset;

        [SerializedAttribute(@"outerOff")]
        protected ValueHolder _outerOffset;

        [SerializedAttribute(@"clr")]
        protected FlexColor _color;

        [SerializedAttribute(@"lwidth")]
        protected ValueHolder _lineWidth;
        #endregion

        #region Properties
        [CodeGenAttributes.ApiProperty(ApiName = "ShowInnerLine", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ShowInnerLine/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnShowInner", Description = "pgdShowInner", Category = "pgcAppearance")]
        public bool ShowInner
        {
            get { return _showInner; }
            set { _showInner = value; }
        }

        [CodeGenAttributes.ApiProperty(ApiName = "OuterOffset", PropertyType = "LengthProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/OuterOffset/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnOuterOffset", Description = "pgdOuterOffset", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OuterOffset
        {
            // Returns a copy; changing the returned ValueHolder leaves the setting as it was until
            // the copy is assigned back.
            get { return _outerOffset.Clone(); }
            set { _outerOffset = value.Clone(); }
        }

        [CodeGenAttributes.ApiProperty(ApiName = "InnerOffset", PropertyType = "LengthProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/InnerOffset/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnInnerOffset", Description = "pgdInnerOffset", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder InnerOffset
        {
            get { return _innerOffset.Clone(); }
            set { _innerOffset = value.Clone(); }
        }

        [CodeGenAttributes.ApiProperty(ApiName = "LineThickness", PropertyType = "LengthProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/LineThickness/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder LineWidth_VH
        {
            get { return _lineWidth.Clone(); }
            set { _lineWidth = value.Clone(); }
        }

        [CodeGenAttributes.ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/Color/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public virtual FlexColor Color
        {
            get { return _color; }
            set { _color = value; }
        }
        #endregion

        /// <summary>
        /// Fills the passed item in place; when item is not a ShrinkTubeOverlapSettingsItem nothing
        /// is copied and null is returned.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            var clone = item as ShrinkTubeOverlapSettingsItem;

            if(clone != null)
            {
                // Getter and setter each clone, so the copy ends up with its own offset holders.
                clone.InnerOffset = this.InnerOffset;
                clone.OuterOffset = this.OuterOffset;
                clone.ShowInner = this.ShowInner;
                // The line width field is cloned directly, bypassing the virtual LineWidth_VH
                // property that a subclass may override.
                clone._lineWidth = this._lineWidth.Clone();
                clone._color = this.Color;
                // Cloned so the two items do not share one set of decorations.
                clone.DecorationSet = this._decorationSet.Clone() as DecorationSet;
            }
            return clone;
        }

        public override Type DecorationContextType
        {
            // Reports IUVPShrinkOverlap as the context type for this item's decorations.
            get { return typeof(IUVPShrinkOverlap); }
        }

        public override void Init()
        {
            base.Init();

            // No value is set on this property before it is read, so the offsets take the OFFSET
            // definition's default.
            Property offset = new Property(PropDefArray.Instance[FLEX_PROPERTY.OFFSET]);

            offset.SetUpStrVal();
            _innerOffset = offset.ValueHolder.Clone();
            // Each offset gets its own clone, so editing one never changes the other.
            _outerOffset = offset.ValueHolder.Clone();
            
            _showInner = true;
            _color = FlexColor.Black;
            // 0.00025 is read in whatever length unit the settings report as default at the moment
            // Init runs.
            _lineWidth = new ValueHolder(0.00025f, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }
    }
}
