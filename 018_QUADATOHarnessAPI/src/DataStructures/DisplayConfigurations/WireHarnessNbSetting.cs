/*
 * Exposes one flag of the harness setting item as an API property that validates, skips unchanged
 * values and raises OnPropertyChanged. ToHpd writes the flag into a new item.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Наборы проводов (ND)
    /// </summary>
    public class WireHarnessNbSetting : BaseDisplayConfigurationSetting
    {
        internal bool _retainPositions;

        ///<summary>
        ///Сохранять местоположения
        ///</summary>
        public BooleanProperty RetainPositions
        {
            get => new BooleanProperty(_retainPositions);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_retainPositions == value) return;
                _retainPositions = value;
                OnPropertyChanged(nameof(RetainPositions));
            }
        }
        
        internal WireHarnessNbSetting( HarnessSettings hpdSetting) : base(hpdSetting)
        {
            // RetainPositions is the item's UpdateSubharnessPositions copied as is, and ToHpd
            // writes it back the same way, with no negation in either direction.
            _retainPositions = hpdSetting.UpdateSubharnessPositions;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new HarnessSettings
            {
                UpdateSubharnessPositions = _retainPositions
            };
        }
    }
}
