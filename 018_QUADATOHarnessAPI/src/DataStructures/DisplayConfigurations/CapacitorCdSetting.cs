/*
 * Capacitor setting for cable drawings; all state and conversion live in
 * BaseCdSpecialComponentSetting, and this class only fixes the underlying item type.
 */
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class CapacitorCdSetting : BaseCdSpecialComponentSetting
    {
        internal CapacitorCdSetting(HarnessDisplayConfigs.CableDrawing.SettingItems.CapacitorSettingsItem hpdSetting)
            : base(hpdSetting) { }

        /// <summary>
        /// Returns a new default CapacitorSettingsItem on each call, not the item passed to the
        /// constructor.
        /// </summary>
        internal override HarnessDisplayConfigs.CableDrawing.SettingItems.Abstract.DecorablePathControlPointSettingItem GetHpdSetting()
            => new HarnessDisplayConfigs.CableDrawing.SettingItems.CapacitorSettingsItem();
    }
}
