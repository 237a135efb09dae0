/*
 * Wraps a core light symbol settings object for the API by passing it to the special-component
 * base class, and creates a fresh core instance of that same settings type whenever one is
 * requested.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using HpDc = QUADATO.Harness.ProjectCore;
using HpDcs = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Class wrapper for the light settings.
    /// </summary>
    public class LightSymbolSetting : BaseSpecialComponentSymbolSetting
    {
        internal LightSymbolSetting(HpDcs.Common.SettingItems.LightSymbolSettings hpdSetting) : base(hpdSetting) { }

        internal override HpDcs.Nailboard.SettingItems.BaseComponentSymbolSettings GetHpdInstance()
        {
            return new HpDcs.Common.SettingItems.LightSymbolSettings();
        }

    }
}
