/*
 * Exposes a cable-elements display setting through the API as a single flag that controls whether
 * color is applied to cables. The constructor copies the flag from the core item, the property
 * setter raises a change notification only when the value differs, and ToHpd turns the current
 * flag back into a core item.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class CableSubPartsCdSetting : BaseDisplayConfigurationSetting
    {
        internal bool _applyColorToCables;


        internal CableSubPartsCdSetting(CableElementsSettingsItem hpdSetting) : base(hpdSetting)
        {
            _applyColorToCables = hpdSetting.ApplyColorForCables;
        }

        /// <summary>
        /// ApiProperty for applying the color to the cables
        /// </summary>
        public BooleanProperty ApplyColorToCables
        {
            get => new BooleanProperty(_applyColorToCables);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Assigning the value it already holds returns here, so no PropertyChanged
                // notification is raised for it.
                if (_applyColorToCables == value) return;
                _applyColorToCables = value;
                OnPropertyChanged(nameof(ApplyColorToCables));
            }
        }

        /// <summary>
        /// The returned item is newly constructed, and this method assigns only ApplyColorForCables
        /// on it.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new CableElementsSettingsItem() {ApplyColorForCables = _applyColorToCables};
        }
    }
}
