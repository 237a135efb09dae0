using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Settings item for a styling parameters which have line pattern and line width attributes.
    /// </summary>
    public abstract class LineStyleSettingsItem : DisplayConfigurationSettingsItem
    {
        #region Member

        [Serialized("pattern")]
        protected LPattern _pattern;

        [Serialized("lineWidth")]
        protected ValueHolder _lineWidth;
        #endregion

        /// <summary>
        /// Field defaults come from Init, which the base constructor calls.
        /// </summary>
        protected LineStyleSettingsItem()
        {
        }

        [ApiProperty(ApiName = "LinePattern", PropertyType = "ApiLinePattern", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/LinePattern/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcStyleSet")]
        public LPattern Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        [ApiProperty(ApiName = "LineThickness", PropertyType = "LengthProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/LineThickness/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }


        /// <summary>
        /// Initializes the data to its default values.
        /// </summary>
        public override void Init()
        {
            // New items start with a dashed line at DefLineWidth.
            _pattern = LPattern.Dashes;
            _lineWidth = new ValueHolder(DefLineWidth, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        #region Overrides of DisplayConfigureationSettingsItem

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as LineStyleSettingsItem).Pattern = _pattern;
            (item as LineStyleSettingsItem).LineWidth = _lineWidth.Clone();
            // This is the end of the clone chain for line items; the line width is cloned so
            // copies do not share it.
            return item as LineStyleSettingsItem;
        }
        #endregion
    }
}
