using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract
{
    /// <summary>
    /// Base class for a clonning and serialization.
    /// </summary>
    public abstract class DisplayConfigurationSettingsItem : ICloneable, ICustomSerializable, IWithRemovedFields
    {
        /// <summary>
        /// Default point size, interpreted in the default length unit at creation time.
        /// </summary>
        protected const double DefSize = 0.005;

        /// <summary>
        /// Default line width, also in the default length unit; it is 1/20 of DefSize.
        /// </summary>
        protected const double DefLineWidth = 0.00025;

        /// <summary>
        /// Owner of all this settings item.
        /// </summary>
        private DisplayConfiguration _displayConfiguration;

        private readonly RemovedFieldHandler _removedFieldHandler;

        /// <summary>
        /// Derivatives of this class should override this function in order to signals, how to clone the data to the given instance.
        /// </summary>
        /// <param name="item">Empty display config setting item to which the data should be cloned.</param>
        /// <returns>Cloned item.</returns>
        public abstract DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item);

        /// <summary>
        /// Instantiates type member and settings fields.
        /// </summary>
        protected DisplayConfigurationSettingsItem()
        {
            _removedFieldHandler = new RemovedFieldHandler();
            // This virtual call runs before derived constructor bodies. Overrides must work with
            // only field initializers applied, and handlers registered in those constructors are
            // added after it.
            Init();
        }

        /// <summary>
        /// Implements the only function of <see cref="ICloneable"/> interface. <br/>
        /// Provides hard clone of the setting object. This means the clone is totaly independed from the creator type.
        /// </summary>
        /// <returns>Clone display config setting item.</returns>
        public virtual object Clone()
        {
            // Requires a public parameterless constructor. The new instance already holds
            // defaults, and CloneMe then overwrites them.
            DisplayConfigurationSettingsItem settingsItem = Activator.CreateInstance(this.GetType()) as DisplayConfigurationSettingsItem;
            // The owner is shared rather than cloned, so the copy belongs to the same display
            // configuration.
            settingsItem.DisplayConfiguration = this.DisplayConfiguration;
            return CloneMe(settingsItem);
        }


        public void BeforeSerialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Initializes the data to its default values.
        /// </summary>
        public abstract void Init();



        /// <summary>
        /// Determines how to use the deserialized data set context type for the decoration set.
        /// </summary>
        public virtual void AfterDeserialize()
        {
            // Only decorable items are affected. A missing decoration set in the file leaves the
            // context type untouched.
            IDecorationDefinition decorationDefinition = this as IDecorationDefinition;
            if (decorationDefinition != null && decorationDefinition.DecorationSet != null)
            {
                decorationDefinition.DecorationSet.UvpContextType = decorationDefinition.DecorationContextType;
            }
        }

        public bool ShouldSerialize(string fieldName)
        {
            // Every field is always written; nothing is skipped by value.
            return true;
        }


        protected MathLib.Styling.FlexFont DefaultFontFromSettings
        {
            get
            {
                // Reads the current project on every access, so it throws or misbehaves if no
                // project is loaded.
                return FlexProject.CurrentProject.Settings.DefaultTextFont2D;
            }
        }
        /// Accesses to the parent container of this settings item.
        public DisplayConfiguration DisplayConfiguration
        {
            get
            {
                return _displayConfiguration;
            }
            set
            {
                _displayConfiguration = value;
            }
        }


        /// <summary>
        /// Exposes the handler that maps old field names in loaded files onto current members.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }
    }
}
