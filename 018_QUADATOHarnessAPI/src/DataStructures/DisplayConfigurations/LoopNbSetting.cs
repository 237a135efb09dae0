/*
 * Wraps a nailboard loop setting that holds only a loop position and a decoration set. The
 * constructor copies both, LoopPosition edits the copy with change notification, and ToHpd
 * rebuilds a LoopSettings from it.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class LoopNbSetting: BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal ApiLoopPosition _loopPosition;

        #region P U B L I C

        public ApiLoopPosition LoopPosition
        {
            get => _loopPosition;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_loopPosition == value) return;

                _loopPosition = value;
                OnPropertyChanged();
            }
        }
        public DecorationController DecorationController { get; }

        #endregion

        internal LoopNbSetting(LoopSettings hpdSetting) : base(hpdSetting)
        {
            // Casts by underlying number between the core LoopPosition and ApiLoopPosition. ToHpd
            // casts back the same way, so a value survives the round trip.
            _loopPosition = (QUADATO.Harness.API.Common.Enums.ApiLoopPosition)hpdSetting.LoopPosition;

            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Called first because the initializer below takes HpDDecorationSet as it is at that
            // moment.
            DecorationController.CreateHpdDecoSet();
            var hpdSetting = new LoopSettings()
            {
                LoopPosition = (QUADATO.Harness.ProjectCore.LoopPosition)_loopPosition,
                DecorationSet = DecorationController.HpDDecorationSet
            };

            return hpdSetting;
        }
    }
}
