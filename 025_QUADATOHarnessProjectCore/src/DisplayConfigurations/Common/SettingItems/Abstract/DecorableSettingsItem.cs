using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using System;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{

    /// <summary>
    /// Items with a decoration set whose ParentItem must always point back to the owning item,
    /// which holds after Init, CloneMe and AfterDeserialize.
    /// </summary>
    public abstract class DecorableSettingsItem : DisplayConfigurationSettingsItem, IDecorationDefinition, IDecorable
    {
        #region Member

        [Serialized("decorationSet")]
        protected DecorationSet _decorationSet;
        #endregion

        /// <summary>
        /// Returns the type of occurrence which is decorated by this settings item.
        /// </summary>
        public abstract Type DecorationContextType
        {
            get;
        }

        #region Constructors

        /// <summary>
        /// Runs after the base constructor has already called Init, so the handler for the old
        /// "DecorationSet" key is registered only after the defaults exist.
        /// </summary>
        public DecorableSettingsItem()
        {
            this.AddRemovedField("DecorationSet", typeof(DecorationSet), value => this.DecorationSet = (DecorationSet)value, null);
        }
        #endregion

        #region Properties

        [Editable(Editor = "QUADATO.Harness.Studio.Controls.DecorationSetEditor, QUADATO.Harness.Studio", Name = "pgnDecoration", Description = "pgdDecoration", Category = "pgcStyleSet", Maximize = true)]
        public DecorationSet DecorationSet
        {
            get { return _decorationSet; }
            set { _decorationSet = value; }
        }

        #endregion

        /// <summary>
        /// Initializes the data to default values.
        /// </summary>
        public override void Init()
        {
            this.DecorationSet = new DecorationSet(this.DecorationContextType);
            // The parent link is set right after creation; any new DecorationSet assigned
            // elsewhere must get the same link.
            this.DecorationSet.ParentItem = this;
        }

        /// <summary>
        /// This function clones the all data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // The target must be a DecorableSettingsItem, or the assignment throws. No base
            // CloneMe is called.
            DecorableSettingsItem clone = item as DecorableSettingsItem;
            clone.DecorationSet = this._decorationSet.Clone() as DecorationSet;
            // Without this line, the cloned set would still report the source item as its parent.
            clone.DecorationSet.ParentItem = clone;
            return clone;
        }

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // The loaded decoration set comes with no parent, so it is relinked here. The base
            // call sets its context type first.
            DecorationSet.ParentItem = this;
        }
    }
}
