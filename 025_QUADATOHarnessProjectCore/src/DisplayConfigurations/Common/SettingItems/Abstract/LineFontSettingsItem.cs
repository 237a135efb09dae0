using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Settings item for a styling parameters which have text format properties.
    /// </summary>
    public abstract class LineFontSettingsItem : LineColorSettingsItem
    {
        #region Members

        [Serialized("font")]
        protected MathLib.Styling.FlexFont _font;
        #endregion

        #region Overrides of DisplayConfigureationSettingsItem

        /// <summary>
        /// Initializes the data to its default values.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // The default font is copied from the current project's 2D text font. A project must
            // therefore be open when any subclass is constructed, because the base constructor
            // calls Init.
            _font = new MathLib.Styling.FlexFont(DefaultFontFromSettings);
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as LineFontSettingsItem)._font = _font;
            // The font is assigned, not cloned, unlike the size and line width values.
            return base.CloneMe(item);
        }
        #endregion

        [ApiProperty(ApiName = "Font", PropertyType = "ApiFont", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Font/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcStyleSet")]
        public MathLib.Styling.FlexFont Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;
            }
        }
    }
}
