using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Settings item for a styling parameters which have a color attribute.
    /// </summary>
    public abstract class LineColorSettingsItem : LineStyleSettingsItem
    {
        #region Member

        /// <summary>
        /// Saved under "color". The decorable point item drops an old "color" key because it does
        /// not derive from this class.
        /// </summary>
        [Serialized("color")]
        protected MathLib.Styling.FlexColor _color;
        #endregion

        #region Overrides of DisplayConfigureationSettingsItem

        /// <summary>
        /// Initializes the data to its default values.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Black is applied after the base line style defaults, so subclasses calling base.Init
            // get both.
            this.Color = MathLib.Styling.FlexColor.Black;
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as LineColorSettingsItem).Color = _color;
            // The colour is set before the base copies the pattern and width; the order does not
            // matter because the fields are independent.
            return base.CloneMe(item);
        }
        #endregion

        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Color/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcStyleSet")]
        public MathLib.Styling.FlexColor Color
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
    }
}
