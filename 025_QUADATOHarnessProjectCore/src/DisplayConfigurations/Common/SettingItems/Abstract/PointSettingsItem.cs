using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Adds a size to the coloured line style items, stored as a length with a unit.
    /// </summary>
    public abstract class PointSettingsItem : LineColorSettingsItem
    {
        [Serialized("size")]
        protected ValueHolder _size;

        public PointSettingsItem()
        {
            // The base constructor has already run Init; this call runs the whole Init chain a
            // second time, resetting every default again.
            this.Init();
        }

        /// <summary>
        /// Initializes the data to its default values.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // The default size uses the current default length unit, so the stored number is
            // DefSize in whatever unit is active at creation.
            _size = new ValueHolder(DefSize, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as PointSettingsItem).Size = _size.Clone();
            // Size is cloned so that editing the copy's size never changes the source; colour and
            // line style follow in the base.
            return base.CloneMe(item);
        }

        [ApiProperty(ApiName = "Size", PropertyType = "LengthProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Size/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
    }
}
