using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using System;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Combines line style with the place flag and a decoration set for point-like components.
    /// </summary>
    [ApiClass(ApiName = "BaseNbSpecialComponentSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    public abstract class DecorablePointSettingsItem : LineStyleSettingsItem, IStyleDisplayableDefinition, IDecorationDefinition, IDecorable
    {
        #region Member

        [Serialized("decorationSet")]
        protected DecorationSet _decorationSet;
        #endregion

        #region Constructor

        /// <summary>
        /// Older files stored these values under the names "DecorationSet" and "Place"; the
        /// handlers route them into the current fields.
        /// </summary>
        protected DecorablePointSettingsItem()
        {
            this.AddRemovedField("DecorationSet", typeof(DecorationSet), v => _decorationSet = (DecorationSet)v, null);
            this.AddRemovedField("Place", typeof(bool), v => _place = (bool)v, null);
            // An old "color" entry is accepted and discarded, so files that still contain it load
            // without an error.
            this.AddRemovedField("color", typeof(MathLib.Styling.FlexColor), null, null);
        }

        /// <summary>
        /// The initializer runs before the base constructor, which already calls Init, so the value
        /// is true before any Init override reads it.
        /// </summary>
        [Serialized("create")]
        protected bool _place = true;
        #endregion

        #region Properties

        [ApiProperty(ApiName = "Place", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Place/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnPlace", Description = "pgdPlace", Category = "pgcStyleSet")]
        public bool Place
        {
            get { return _place; }
            set { _place = value; }
        }

        [Editable(Editor = "QUADATO.Harness.Studio.Controls.DecorationSetEditor, QUADATO.Harness.Studio", Name = "pgnDecoration", Description = "pgdDecoration", Category = "pgcStyleSet", Maximize = true)]
        public DecorationSet DecorationSet
        {
            get { return _decorationSet; }
            set { _decorationSet = value; }
        }
        #endregion

        #region Overrides of DisplayConfigureationSettingsItem
        /// <summary>
        /// Returns the type of occurrence which is decorated by this settings item.
        /// </summary>
        public abstract Type DecorationContextType
        {
            get;
        }

        /// <summary>
        /// Initializes the data to default values.
        /// </summary>
        public override void Init()
        {
            // The base Init sets the line pattern and width. The decoration set is rebuilt for
            // DecorationContextType, which each subclass must be able to return during
            // construction, and linked back to this item.
            base.Init();
            _decorationSet = new DecorationSet(this.DecorationContextType);
            _decorationSet.ParentItem = this;
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // The target must derive from this class. The decoration set is cloned, not shared,
            // and linked to the clone; the line style is then copied by the base.
            var clone = (item as DecorablePointSettingsItem);
            clone.Place = _place;
            clone.DecorationSet = (DecorationSet)_decorationSet.Clone();
            clone.DecorationSet.ParentItem = clone;
            return base.CloneMe(item);
        }

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // The loaded decoration set comes with no parent, so it is relinked here.
            DecorationSet.ParentItem = this;
        }

        #endregion
    }
}
