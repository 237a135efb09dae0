/*
 * Wraps a component-symbol settings item from the project core for special nailboard symbols. It
 * keeps Place and Pins2DVisible as plain fields and its decorations in a DecorationController
 * bound to this object. The constructor reads these values out of the core item. ToHpd writes them
 * into a fresh core item that each subclass supplies through GetHpdInstance.
 */
using ApiProp = QUADATO.Harness.API.ApiProperties;
using static QUADATO.Harness.API.Common.Validations;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Base class for settings from special component symbols in nailboard.
    /// </summary>
    public abstract class BaseSpecialComponentSymbolSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        #region Properties
        /// <summary>
        /// Backing values for the two public properties. ToHpd reads them directly instead of going
        /// through the wrappers.
        /// </summary>
        internal bool _place;
        internal bool _pins2DVisible;

        /// <inheritdoc cref="DecorablePlaceableSettingsItem.Place"/>
        public ApiProp.BooleanProperty Place
        {
            // Each read builds a new wrapper around the field's current value.
            get => new ApiProp.BooleanProperty(_place);
            set
            {
                ValidateNonNullArguments(() => value);
                // An equal value returns before the field changes, so PropertyChanged is raised
                // only for a real change.
                if (_place == value)
                {
                    return;
                }

                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        /// <inheritdoc cref="BaseComponentSymbolSettings.Pins2DVisible"/>
        public ApiProp.BooleanProperty Pins2DVisible
        {
            get => new ApiProp.BooleanProperty(_pins2DVisible);
            set
            {
                ValidateNonNullArguments(() => value);
                if (_pins2DVisible == value)
                {
                    return;
                }

                _pins2DVisible = value;
                OnPropertyChanged(nameof(Pins2DVisible));
            }
        }

        /// <inheritdoc cref="IDecorableDisplayConfigSetting.DecorationController"/>
        public DecorationController DecorationController { get; }
        #endregion

        internal BaseSpecialComponentSymbolSetting(BaseComponentSymbolSettings hpdSetting) :base(hpdSetting)
        {
            _place = hpdSetting.Place;
            _pins2DVisible = hpdSetting.Pins2DVisible;
            // The controller receives the core decoration set together with this setting as its
            // owner.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        /// <summary>
        /// Each subclass returns a new core item of its own concrete type, and ToHpd fills in the
        /// members shared by all of them.
        /// </summary>
        internal abstract BaseComponentSymbolSettings GetHpdInstance();

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var hpdSetting = GetHpdInstance();

            // The controller builds its core decoration set here, before HpDDecorationSet is read
            // a few lines below.
            this.DecorationController.CreateHpdDecoSet();
            hpdSetting.Place = this._place;
            hpdSetting.Pins2DVisible = this._pins2DVisible;
            hpdSetting.DecorationSet = this.DecorationController.HpDDecorationSet;
            return hpdSetting;
        }
    }
}
