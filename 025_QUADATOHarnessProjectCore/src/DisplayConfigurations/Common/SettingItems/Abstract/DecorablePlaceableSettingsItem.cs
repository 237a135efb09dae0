using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Derived type of <see cref="DecorableSettingsItem"/>. Adds the possibility to prevent graphic representation.
    /// </summary>
    public abstract class DecorablePlaceableSettingsItem : DecorableSettingsItem
    {
        /// <summary>
        /// Defines whether this <see cref="DecorablePlaceableSettingsItem"/> is placed or not.
        /// </summary>
        [ApiProperty(ApiName = "Place", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Place/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnPlace", Description = "pgdPlace", Category = "pgcStyleSet")]
        public bool Place
        {
            get { return _place; }
            set { _place = value; }
        }

        [Serialized("create")]
        protected bool _place = true;

        public DecorablePlaceableSettingsItem()
        {
            // Older files stored the flag under "Place"; it is mapped onto the current "create"
            // key.
            this.AddRemovedField("Place", typeof(bool), value => this.Place = (bool)value, null);
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            ((DecorablePlaceableSettingsItem)item)._place = _place;
            // The place flag is set directly, and the base then clones the decoration set and
            // fixes its parent.
            return base.CloneMe(item);
        }

        public override void Init()
        {
            base.Init();
            // The decoration set is rebuilt by the base first; placement is on by default.
            this._place = true;
        }
    }
}
