/*
 * Wraps a nailboard connector symbol setting for the public API: the constructor copies its
 * placement flag, 2D pin visibility and decoration set into local fields, the two public
 * properties edit those fields and raise change notifications, and ToHpd builds a fresh connector
 * symbol setting from them. The setters only assign fields, so edits do not reach the source
 * object until ToHpd is called.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using Hpd = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class ConnectableObjectSymbolSetting: BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _place;
        internal bool _pins2DVisible;

        public DecorationController DecorationController { get; }

        internal ConnectableObjectSymbolSetting(Hpd.DisplayConfigurations.Nailboard.SettingItems.ConnectorSymbolSettings hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            _pins2DVisible = hpdSetting.Pins2DVisible;

            // The controller starts from the source item's decoration set and receives this
            // setting as its owner.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Must run before the initializer below reads HpDDecorationSet, so the new item gets
            // the set this call produces.
            DecorationController.CreateHpdDecoSet();

            var hpdSetting = new Hpd.DisplayConfigurations.Nailboard.SettingItems.ConnectorSymbolSettings()
            {
                Place = _place,
                Pins2DVisible = _pins2DVisible,
                DecorationSet = DecorationController.HpDDecorationSet,
            };

            return hpdSetting;
        }

        #region P U B L I C

        /// <summary>
        /// Gets / sets whether the symbol is placed.
        /// </summary>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // The getter builds a new BooleanProperty from the field. Returning early when it
                // compares equal keeps OnPropertyChanged from firing for a no-op assignment.
                if (Place == value) return;

                _place = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicates whether 2D pins are visible.
        /// </summary>
        public BooleanProperty Pins2DVisible
        {
            get => new BooleanProperty(_pins2DVisible);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (Pins2DVisible == value) return;

                _pins2DVisible = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
