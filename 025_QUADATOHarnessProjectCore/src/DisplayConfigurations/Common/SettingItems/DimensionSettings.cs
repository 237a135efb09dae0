/*
 * Holds the styling of dimension text: prefix and suffix strings, whether units and lines are
 * shown, font and color. The base constructor calls Init, so a new instance already carries the
 * defaults set there. The base Clone creates an instance of the runtime type, copies the owning
 * DisplayConfiguration into it, then passes it to CloneMe, which overwrites each of the six fields
 * with this instance's values. Each Serialized string is the key under which a field is persisted,
 * and several keys differ from their field names, so renaming a field does not change its stored
 * key.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [ApiClass(ApiName="DimensionSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [SerializedClass("dimensionSettings")]
    public class DimensionSettings : DisplayConfigurationSettingsItem
    {
        #region Members

        [Serialized("dimprefix")]
        protected string _prefix;
        [Serialized("dimsuffix")]
        protected string _suffix;
        [Serialized("showunits")]
        protected bool _showUnits;
        [Serialized("font")]
        protected FlexFont _font;
        [Serialized("color")]
        protected FlexColor _color;
        /// <summary>
        /// Unlike the other fields this one is private, so subclasses reach it only through
        /// ShowLines.
        /// </summary>
        [Serialized("showLines")] 
        private bool _showLines;
        #endregion

        #region Properties

        [ApiProperty(ApiName = "Prefix", PropertyType = "TextProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Prefix/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnDimTextPrefix", Category = "pgcStyleSet")]
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        [ApiProperty(ApiName = "Suffix", PropertyType = "TextProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Suffix/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnDimTextSuffix", Category = "pgcStyleSet")]
        public string Suffix
        {
            get { return _suffix; }
            set { _suffix = value; }
        }

        [ApiProperty(ApiName = "ShowUnits", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/ShowUnits/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnShowUnits", Category = "pgcStyleSet", Description = "pgdShowUnits")]
        public bool ShowUnits
        {
            get { return _showUnits; }
            set { _showUnits = value; }
        }

        [ApiProperty(ApiName = "ShowLines", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/ShowLines/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnShowLines", Description = "pgdShowLines", Category = "pgcStyleSet")]
        public bool ShowLines
        {
            get { return _showLines; }
            set { _showLines = value; }
        }

        [ApiProperty(ApiName = "Font", PropertyType = "ApiFont", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Font/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcStyleSet")]
        public FlexFont Font
        {
            get { return _font; }
            set { _font = value; }
        }

        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Color/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcStyleSet")]
        public FlexColor Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        #endregion

        #region Implementation of DisplayConfigureationSettingsItem
        /// <summary>
        /// Copies all six settings into item. If item is null or not a DimensionSettings, a new
        /// instance is built instead, starting from Init defaults and with no DisplayConfiguration
        /// set. That new object is returned rather than item, so callers must use the return value.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            DimensionSettings dimensionSetting = item as DimensionSettings;
            if (dimensionSetting == null)
            {
                dimensionSetting = new DimensionSettings();
            }
            dimensionSetting.Prefix = this.Prefix;
            dimensionSetting.Suffix = this.Suffix;
            dimensionSetting.ShowUnits = this.ShowUnits;
            dimensionSetting.ShowLines = ShowLines;
            // Font and Color are assigned as they are held here; this method makes no copy of
            // them.
            dimensionSetting.Font = this.Font;
            dimensionSetting.Color = Color;
            return dimensionSetting;
        }

        /// <summary>
        /// Called by the base constructor before any subclass constructor body runs, and callable
        /// again to reset all six fields. The color default is taken from OccCOuterDimension, so
        /// dimension settings start in that occurrence type's default color.
        /// </summary>
        public override void Init()
        {
            _prefix = "[";
            _suffix = "]";
            _showUnits = true;
            // Both show flags start on, so a fresh setting shows units and lines until changed.
            _showLines = true;
            _font = FlexFont.Default;
            _color = OccCOuterDimension.DEFAULT_COLOR;
        }
        #endregion

    }
}
