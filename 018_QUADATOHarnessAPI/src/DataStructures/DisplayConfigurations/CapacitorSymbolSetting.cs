/*
 * Capacitor symbol setting; BaseSpecialComponentSymbolSetting does all the work, and this class
 * only names the concrete symbol settings type.
 */
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class CapacitorSymbolSetting : BaseSpecialComponentSymbolSetting
    {
        internal CapacitorSymbolSetting(HarnessDisplayConfigs.Common.SettingItems.CapacitorSymbolSettings hpdSetting)
            : base(hpdSetting) { }
        
        /// <summary>
        /// Gives back a new default CapacitorSymbolSettings, typed as the nailboard
        /// BaseComponentSymbolSettings base.
        /// </summary>
        internal override HarnessDisplayConfigs.Nailboard.SettingItems.BaseComponentSymbolSettings GetHpdInstance()
            => new HarnessDisplayConfigs.Common.SettingItems.CapacitorSymbolSettings();
    }
}
