/*
 * Capacitor setting for nailboards; its state and conversion come from
 * BaseNbSpecialComponentSetting, and this class only supplies the concrete item type.
 */
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class CapacitorNbSetting : BaseNbSpecialComponentSetting
    {
        internal CapacitorNbSetting(HarnessDisplayConfigs.Nailboard.SettingItems.CapacitorSettings hpdSetting)
            : base(hpdSetting) { }

        /// <summary>
        /// Each call creates a new default CapacitorSettings rather than reusing the constructor's
        /// item.
        /// </summary>
        internal override HarnessDisplayConfigs.Common.SettingItems.Abstract.DecorablePointSettingsItem GetHpdSetting() 
            => new HarnessDisplayConfigs.Nailboard.SettingItems.CapacitorSettings();
    }
}
